// Plain stand-in for Unity Ads (UnityEngine.Advertisements), with no network: an ad is ready once
// initialized, and showing one prints a line.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static bool IsReady() => initialized;

        public static void Show() => Debug.Log("[ad] an ad was shown");
    }
}
