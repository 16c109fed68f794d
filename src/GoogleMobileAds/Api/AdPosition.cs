namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position where the ad is shown.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top, horizontally centered.
        /// </summary>
        Top,
        /// <summary>
        /// Bottom, horizontally centered.
        /// </summary>
        Bottom,
        /// <summary>
        /// Top left corner of screen.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Top right corner of screen.
        /// </summary>
        TopRight,
        /// <summary>
        /// Bottom left corner of screen.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Bottom right corner of screen.
        /// </summary>
        BottomRight,
        /// <summary>
        /// Vertically and horizontally centered
        /// </summary>
        Center
    }
}
