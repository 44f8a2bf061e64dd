using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests a top banner once when the object starts.
/// </summary>
public class Banner : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		RequestBanner ();
	
	}

	/// <summary>
	/// Each call makes a new BannerView; nothing keeps a reference to hide or destroy it.
	/// </summary>
	void RequestBanner ()
	{
		string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
		
		BannerView bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice ("YOUR_TEST_DEVICE_ID_1").Build();

		bannerView.LoadAd (request);
	}
}
