using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Requests a top banner once when the object starts.
/// </summary>
public class Banner : MonoBehaviour
{
	BannerView bannerView;

	// Use this for initialization
	void Start ()
	{
		RequestBanner ();
	
	}

	/// <summary>
	/// Makes the BannerView that OnDestroy frees when the scene goes.
	/// </summary>
	void RequestBanner ()
	{
		string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
		
		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice ("YOUR_TEST_DEVICE_ID_1").Build();

		bannerView.LoadAd (request);
	}

	void OnDestroy ()
	{
		bannerView.Destroy ();
	}
}
