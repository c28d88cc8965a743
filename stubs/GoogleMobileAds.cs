// Stands in for the ad SDK's types that the vendored interfaces in src/GoogleMobileAds name: empty,
// since no ad is requested here.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdSize
	{
	}

	public class CustomNativeTemplateAd
	{
	}
}
