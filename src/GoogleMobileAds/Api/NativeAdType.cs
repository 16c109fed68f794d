namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// As the only member it has value 0, the default of this enum.
        /// </summary>
        CustomTemplate,
    }
}
