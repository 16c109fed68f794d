namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Standard gender values for <see cref="AdRequest"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown has value 0, the default for an unset Gender.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
