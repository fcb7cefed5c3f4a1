using System.Collections.Generic;

public class InstFuse
{
    // renewed with each top scores answer
    public static Dictionary<string, int> fuse_data = new Dictionary<string, int>();
}
