namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines positioning of AdView on the device screen. If additional
    /// precision is required, AdView position can be overriden with
    /// custom values in meters by using CustomAdPosition.
    /// </summary>
    /// <nuget hide="true" />
    public enum AdPosition
    {
        /// <summary>
        /// AdView is positioned at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// AdView is positioned at the bottom of the screen.
        /// </summary>
        Bottom = 1,

        /// <summary>
        /// AdView is positioned at the top left corner of the screen.
        /// </summary>
        TopLeft = 2,

        /// <summary>
        /// AdView is positioned at the top right corner of the screen.
        /// </summary>
        TopRight = 3,

        /// <summary>
        /// AdView is positioned at the bottom left corner of the screen.
        /// </summary>
        BottomLeft = 4,

        /// <summary>
        /// AdView is positioned at the bottom right corner of the screen.
        /// </summary>
        BottomRight = 5,

        /// <summary>
        /// AdView is centered at sero-level horizontally and vertically.
        /// </summary>
        Center = 6
    }
}
