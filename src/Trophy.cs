// a trophy of the daily board
public class Trophy
{
    public int id;
}
