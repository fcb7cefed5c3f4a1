// a prize of the daily board: count of item id for the places topplace to lastplace
public class PrizeLD
{
    public int id;
    public int topplace;
    public int lastplace;
    public int count;
}
