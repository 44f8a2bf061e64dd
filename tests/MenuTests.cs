using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
	/// <summary>
	/// ind6 at 0 must lead to ToIsland1 and ind6 at 1 to ToCity1, after one interstitial.
	/// </summary>
	[Theory]
	[InlineData (0, "ToIsland1")]
	[InlineData (1, "ToCity1")]
	public void PlayShowsAnAdAndLoadsTheIslandUntilTheCityIsReached (int ind6, string scene)
	{
		Ads ();
		MoneySave save = Hud ();
		save.ind6 = ind6;
		MenuScript menu = Make<MenuScript> (m => m.MoneySave = save.gameObject);
		Run ();
		menu.Play ();
		Run ();
		Assert.Equal (1, InterstitialAd.shown);
		Assert.Equal (scene, Scene);
	}

	[Fact]
	public void LinksOpenTheirAddresses ()
	{
		MenuScript menu = Make<MenuScript> ();
		menu.GoToTown ();
		menu.GoToTown2 ();
		menu.GoToTown4 ();
		menu.GoToTown5 ();
		menu.MoreGames ();
		menu.Rate ();
		menu.PP ();
		// Distinct counts a repeated address once, so two calls sharing one drop the count below
		// seven.
		Assert.Equal (7, Application.openedURLs.Distinct ().Count ());
		Assert.All (Application.openedURLs, url => Assert.StartsWith ("https://", url));
	}

	[Fact]
	public void ShareSendsTheStoreLinkAtTheFramesEnd ()
	{
		MenuScript menu = Make<MenuScript> ();
		// GetStatic keeps one object per class and field name, so this is the activity the menu
		// reaches.
		AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
		menu.ShareTo ();
		// Nothing is sent until a frame has run.
		Assert.Empty (activity.calls);
		Run ();
		var start = Assert.Single (activity.calls);
		Assert.Equal ("startActivity", start.method);
		var intent = ((AndroidJavaObject)start.args [0]).calls;
		Assert.Equal (new[] { "setAction", "putExtra", "putExtra", "setType" }, intent.Select (c => c.method));
		// GetStatic for a string returns the class and field names joined by a dot.
		Assert.Equal ("android.content.Intent.ACTION_SEND", intent [0].args [0]);
		Assert.Equal (new object[] { "android.content.Intent.EXTRA_TEXT", "https://play.google.com/store/apps/details?id=com.example.gtt3" }, intent [1].args);
		Assert.Equal ("android.content.Intent.EXTRA_SUBJECT", intent [2].args [0]);
		Assert.Equal ("text/plain", intent [3].args [0]);
	}

	[Fact]
	public void ExitQuitsThePlayer ()
	{
		Make<MenuScript> ().Exit ();
		Assert.True (Application.quit);
	}
}
