using System;

namespace GoogleMobileAds.Api

{
    /// <summary>
    /// Event args passed to the OnAdFailedToLoad event.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }
    }
}
