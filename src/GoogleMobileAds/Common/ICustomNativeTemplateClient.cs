using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Wraps one loaded custom native template ad. Keys from GetAvailableAssetNames name either a
    /// text asset, read with GetText, or an image, returned as raw bytes by GetImageByteArray and
    /// decoded by the caller. PerformClick and RecordImpression report user clicks and impressions
    /// back to the ad network.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        // Returns the Templated Id of the Custom Native Template Ad.
        //
        // Returns:
        //     The Templated Id of the Custom Native Template Ad as a string.
        string GetTemplateId();

        // Returns an image byte array for the key (asset name) of the ad.
        //
        // Parameters:
        //   key:
        //     Asset name of the image to be returned.
        //
        // Returns:
        //     Returns a byte array of the image asset.
        byte[] GetImageByteArray(string key);

        // Returns the available asset names of the Native Ad for iteration on asset requests.
        //
        // Returns:
        //     Returns a string list of valid asset names.
        List<string> GetAvailableAssetNames();

        // Returns the value for the key (asset name) of the Native Ad.
        //
        // Parameters:
        //   key:
        //     Asset name of the text field to be returned.
        //
        // Returns:
        //     Returns the value of the associated key.
        string GetText(string key);

        // Performs a click for the asset key (asset name) on the Native Ad.
        //
        // Parameters:
        //   assetName:
        //     Asset name to be clicked that is associated with native ad.
        void PerformClick(string assetName);

        // RecordsAdmob impression and reports paid click events under Pay-Per-Impression
        // revenue share model for adnetworks used as a mediation partner.
        void RecordImpression();
    }
}
