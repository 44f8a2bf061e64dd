// Stand-in for Google Mobile Ads (GoogleMobileAds.Api): no ad service, only the members that the
// scripts call. A test device always gets a test ad; the host may make no interstitial load
// (fill = false) and reads how many interstitials were shown and which banners are up.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice (string deviceId)
			{
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class InterstitialAd
	{
		public static bool fill = true;
		public static int shown;
		bool loaded, destroyed;

		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd (string adUnitId)
		{
		}

		public void LoadAd (AdRequest request)
		{
			loaded = fill && !destroyed;
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		/// <summary>Shows the loaded ad; the player closes it at once.</summary>
		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			shown++;
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}

		public void Destroy ()
		{
			loaded = false;
			destroyed = true;
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition
	{
		Top
	}

	public class BannerView
	{
		public static List<BannerView> showing = new List<BannerView> ();
		public AdPosition position;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.position = position;
		}

		/// <summary>Loads the banner and shows it.</summary>
		public void LoadAd (AdRequest request)
		{
			showing.Add (this);
		}

		public void Destroy ()
		{
			showing.Remove (this);
		}
	}
}
