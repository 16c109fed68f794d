using GoogleMobileAds.Api;
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // This interface defines the contract of a Custom Native Template client.
    public interface ICustomNativeTemplateClient
    {
        // Returns the template ID of the CustomNativeTemplateClient.
        string GetTemplateId();

        // Returns the asset for the passed-in key as a byte array.
        byte[] GetImageByteArray(string key);

        // Gets the list of available assets for the Custom Native Template.
        List<string> GetAvailableAssetNames();

        // Gets a string asset for the passed-in key.
        string GetText(string key);

        // Performs a user click.
        void PerformClick(string assetName);

        // Records impression for the ad.
        void RecordImpression();

    }
}
