namespace GoogleMobileAds.Common
{
    // This interface defines the contract of a MobileAdsClient.
    public interface IMobileAdsClient
    {
        // Initializes the mobile ads client.
        void Initialize(string appId);

        // Sets the application volume level.
        void SetApplicationVolume(float volume);

        // Sets whether the application is muted.
        void SetApplicationMuted(bool muted);

        // Sets whether to pause the iOS app on a background thread.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
