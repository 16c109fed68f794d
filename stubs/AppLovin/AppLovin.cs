// Plain stand-in for the AppLovin SDK: it only records the calls.
public static class AppLovin
{
    internal static string sdkKey;
    internal static bool initialized;

    public static void SetSdkKey(string key) => sdkKey = key;
    public static void InitializeSdk() => initialized = true;
}
