// Plain stand-in for Unity Ads (UnityEngine.Advertisements): it only records the call.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }
        public static void Initialize(string gameId) => isInitialized = true;
    }
}
