/*
 * Checks that the HUD's progress component keeps its resources, the ind and mis values and the sum
 * array across a scene load and a restart, and that reward methods pay out only when a video
 * finishes or when an interstitial is shown. Each test takes the component from Hud, advances
 * frames with Run, calls reward methods and compares the fields with the ad show counters.
 */
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class ProgressTests : Host
{
	static void AssertKept (MoneySave save)
	{
		// Frames run first so the text labels reflect the field values; a pox of 12345 must render
		// as "12,345".
		Run ();
		Assert.Equal ((3, 2, 12345, 1), (save.Wood, save.Stone, save.pox, save.Gold));
		Assert.Equal ((11, 12, 13, 14, 15, 16, 21, 22, 23), (save.ind1, save.ind2, save.ind3, save.ind4, save.ind5, save.ind6, save.mis1, save.mis2, save.mis3));
		// Range(100, 38) gives the 38 values 100 through 137.
		Assert.Equal (Enumerable.Range (100, 38), save.sum);
		Assert.Equal (new[] { "3", "2", "12,345", "1" }, new[] { save.textwood.text, save.textstone.text, save.textpox.text, save.textgold.text });
	}

	[Fact]
	public void ProgressShowsOnTheHudAndSurvivesALoadAndARestart ()
	{
		MoneySave save = Hud ();
		save.Wood = 3;
		save.Stone = 2;
		save.pox = 12345;
		save.Gold = 1;
		(save.ind1, save.ind2, save.ind3, save.ind4, save.ind5, save.ind6) = (11, 12, 13, 14, 15, 16);
		(save.mis1, save.mis2, save.mis3) = (21, 22, 23);
		save.sum = Enumerable.Range (100, 38).ToArray ();
		AssertKept (save);
		SceneManager.LoadScene ("ToCity1");
		Run ();
		// Unity's overloaded == reports a destroyed object as null, so this proves the load
		// replaced the old component.
		Assert.True (save == null);
		AssertKept (Hud ());
		Engine.Start ("ToMenu");
		AssertKept (Hud ());
	}

	[Fact]
	public void FinishedVideosGiveWoodAndGold ()
	{
		Ads ();
		MoneySave save = Hud ();
		Run ();
		save.UnityRewardWood ();
		save.UnityRewardGold ();
		Assert.Equal ((1, 1, 2), (save.Wood, save.Gold, Advertisement.shown));
		Assert.True (Playing (save.gameObject));
	}

	[Theory]
	[InlineData (ShowResult.Skipped)]
	[InlineData (ShowResult.Failed)]
	public void AVideoNotFinishedGivesNothing (ShowResult result)
	{
		Ads ();
		MoneySave save = Hud ();
		Run ();
		Advertisement.result = result;
		save.UnityRewardWood ();
		save.UnityRewardGold ();
		Assert.Equal ((0, 0), (save.Wood, save.Gold));
		Assert.False (Playing (save.gameObject));
	}

	[Fact]
	public void WithNoVideoReadyTheInterstitialRewardsAtOnce ()
	{
		MoneySave save = Hud ();
		save.UnityRewardWood ();
		save.UnityRewardGold ();
		save.GoogleRewardStone ();
		save.GoogleRewardMoney ();
		// Four interstitials are shown, one per reward call, and the money reward adds 10000 to
		// pox.
		Assert.Equal ((1, 1, 1, 10000, 4), (save.Wood, save.Gold, save.Stone, save.pox, InterstitialAd.shown));
		Assert.Equal (0, Advertisement.shown);
	}

	[Fact]
	public void WithNoInterstitialTheGoogleRewardsFallBackToAUnityAd ()
	{
		Ads ();
		InterstitialAd.fill = false;
		MoneySave save = Hud ();
		Run ();
		save.GoogleRewardStone ();
		save.GoogleRewardMoney ();
		Assert.Equal ((1, 10000, 2), (save.Stone, save.pox, Advertisement.shown));
	}

	[Theory]
	[InlineData ("UnityRewardWood")]
	[InlineData ("UnityRewardGold")]
	[InlineData ("GoogleRewardStone")]
	[InlineData ("GoogleRewardMoney")]
	public void WithNoAdReadyTheRewardPanelShowsForASecond (string reward)
	{
		InterstitialAd.fill = false;
		MoneySave save = Hud ();
		Assert.False (save.rewardpanel.activeSelf);
		// Reflection lets one theory drive all four public reward methods by name.
		typeof (MoneySave).GetMethod (reward).Invoke (save, null);
		// At 0.75 seconds the panel must be up; after further frames it must be gone, with no
		// reward paid.
		Run (0.75f);
		Assert.True (save.rewardpanel.activeSelf);
		Run ();
		Assert.False (save.rewardpanel.activeSelf);
		Assert.Equal (0, save.Wood + save.Gold + save.Stone + save.pox);
	}

	[Fact]
	public void PlainAdsGiveNothing ()
	{
		Ads ();
		MoneySave save = Hud ();
		Run ();
		save.UnityRewardWood2 ();
		save.UnityAd ();
		save.GoogleRewardStone2 ();
		save.GoogleAd ();
		// Each of the four calls shows exactly one ad yet grants nothing.
		Assert.Equal ((2, 2), (Advertisement.shown, InterstitialAd.shown));
		Assert.Equal (0, save.Wood + save.Gold + save.Stone + save.pox);
		Assert.False (Playing (save.gameObject));
	}
}
