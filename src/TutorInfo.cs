/// <summary>
/// A tutorial of the database: it shows until it has been done Count times.
/// </summary>
public class TutorInfo {
    public string Id;
    public int Done;
    public int Count = 1;
}
