public class LdData
{
    // a player of the board as the server sends it: score, name, rating (place) and rank
    public class Player
    {
        public string score = "0";
        public string uname = string.Empty;
        public string rating = string.Empty;
        public string rang = string.Empty;

        public void setScore(string value) { score = value; }
        public string getScore() { return score; }
        public void setUname(string value) { uname = value; }
        public string getUname() { return uname; }
        public void setRating(string value) { rating = value; }
        public string getRating() { return rating; }
        public void setRang(string value) { rang = value; }
        public string getRang() { return rang; }
    }
}
