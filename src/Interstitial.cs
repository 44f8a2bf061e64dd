/*
 * Keeps one interstitial ad loaded. Start creates it, hooks HandleOnAdClosed so that closing a
 * shown ad at once requests the next one, and loads the first request. ShowAd shows the ad only
 * once loading has finished, and Destroy releases it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class Interstitial : MonoBehaviour
{
	InterstitialAd interstitial;

	// Use this for initialization
	void Start ()
	{
		RequestInterstitial ();
	}

	void RequestInterstitial ()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		// Initialise the InterstitialAd:
		interstitial = new InterstitialAd (adUnitId);

		// Add Event Handlers
		interstitial.OnAdClosed += HandleOnAdClosed;

		//Load an ad request
		requestNewInterstitial();
	}

	public void requestNewInterstitial ()
	{
		AdRequest request = new AdRequest.Builder().AddTestDevice("SIMULATOR").AddTestDevice ("YOUR_TEST_DEVICE_ID_1").Build();
			interstitial.LoadAd (request);
	}
	public void HandleOnAdClosed (object sender, EventArgs args)
	{
		requestNewInterstitial();
	}


	public void ShowAd ()
	{
		
		if (interstitial.IsLoaded ()) {
				interstitial.Show ();
		}
	}

	public void Destroy ()
	{
		interstitial.Destroy ();

	}


}
