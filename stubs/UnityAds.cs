// Stand-in for the Unity Ads service (UnityEngine.Advertisements), written from this project's calls,
// not from the maker's code. No ad network is reached: it only says that the service was started.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) =>
            System.Console.WriteLine("[ads] Unity Ads initialized, game id " + gameId + (testMode ? ", test mode" : ""));
    }
}
