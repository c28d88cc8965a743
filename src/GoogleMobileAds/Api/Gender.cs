namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines a publisher's gender for the purposes of ad targeting.
    /// </summary>
    /// <nuget hide="true" />
    public enum Gender
    {
        /// <summary>
        /// Demographic unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Male.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Female.
        /// </summary>
        Female = 2
    }
}
