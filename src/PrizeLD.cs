// a prize of the daily board: ccount of item idid for the places topplace to lastplace
public class PrizeLD
{
    public int idid;
    public int topplace;
    public int lastplace;
    public int ccount;
}
