/*
 * Creates a top-anchored standard banner on Start and loads it with a request that registers the
 * simulator and one device as test devices. OnDestroy releases the banner when this object goes.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GTTBanner : MonoBehaviour {

	BannerView bannerView;

	void Start () {
		RequestBanner ();
	
	}
	
	void RequestBanner ()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		
		bannerView = new BannerView (adUnitId, AdSize.Banner, AdPosition.Top);
	AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice ("YOUR_TEST_DEVICE_ID_2").Build();
			
		bannerView.LoadAd (request);
	}

	void OnDestroy ()
	{
		bannerView.Destroy ();
	}
}
