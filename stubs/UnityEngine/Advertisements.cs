// Stand-in for the Unity Ads service (UnityEngine.Advertisements): here only its namespace, which
// the fog graph names; the ads job ([final]) gives it the service.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
}
