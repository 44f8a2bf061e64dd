/*
 * Keeps the player's resources (Wood, Stone, pox, Gold), mission and index values, and 38
 * collected-item flags in PlayerPrefs, and offers ad-based rewards. Awake loads every value and
 * starts loading an interstitial; Update writes every value back and refreshes the UI text each
 * frame. Collectible scripts change the public fields directly, so Update's per-frame save is what
 * persists their changes. Reward methods choose between a Unity rewarded or default ad and the
 * Google interstitial, grant resources, or briefly show a panel when no ad is ready.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections;

using GoogleMobileAds.Api;

public class MoneySave : MonoBehaviour {

	public int Wood,Stone,pox,Gold;
	public Text textwood,textstone,textpox,textgold;

	public int ind1,ind2,ind3,ind4,ind5,ind6;

	/// <summary>
	/// One flag per collectible, indexed 0 to 37; slot 0 uses key "aaa" and slot n uses "aaa" plus
	/// n. Collectibles set their slot to 1 once taken, so the array must reach index 37.
	/// </summary>
	public int[] sum = new int[38];

	[Header("Missions")]
	public int mis1,mis2,mis3;

	[Header("Other")]
	public GameObject rewardpanel;
    private InterstitialAd interstitial;
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with zero resources
	/// and no flags set. Loading happens in Awake so the values are in place before collectibles
	/// read sum in their Start.
	/// </summary>
	void Awake () {

		ind1 = PlayerPrefs.GetInt ("ind1");
		ind2 = PlayerPrefs.GetInt ("ind2");
		ind3 = PlayerPrefs.GetInt ("ind3");
		ind4 = PlayerPrefs.GetInt ("ind4");
		ind5 = PlayerPrefs.GetInt ("ind5");
		ind6 = PlayerPrefs.GetInt ("ind6");

		mis1 = PlayerPrefs.GetInt ("mis1");
		mis2 = PlayerPrefs.GetInt ("mis2");
		mis3 = PlayerPrefs.GetInt ("mis3");

		Wood = PlayerPrefs.GetInt ("Wood");
		Stone = PlayerPrefs.GetInt ("Stone");
		pox = PlayerPrefs.GetInt ("pox");
		Gold = PlayerPrefs.GetInt ("Gold");

		sum[0] = PlayerPrefs.GetInt ("aaa");
		sum[1] = PlayerPrefs.GetInt ("aaa1");
		sum[2] = PlayerPrefs.GetInt ("aaa2");
		sum[3] = PlayerPrefs.GetInt ("aaa3");
		sum[4] = PlayerPrefs.GetInt ("aaa4");
		sum[5] = PlayerPrefs.GetInt ("aaa5");
		sum[6] = PlayerPrefs.GetInt ("aaa6");
		sum[7] = PlayerPrefs.GetInt ("aaa7");
		sum[8] = PlayerPrefs.GetInt ("aaa8");
		sum[9] = PlayerPrefs.GetInt ("aaa9");
		sum[10] = PlayerPrefs.GetInt ("aaa10");
		sum[11] = PlayerPrefs.GetInt ("aaa11");
		sum[12] = PlayerPrefs.GetInt ("aaa12");
		sum[13] = PlayerPrefs.GetInt ("aaa13");
		sum[14] = PlayerPrefs.GetInt ("aaa14");
		sum[15] = PlayerPrefs.GetInt ("aaa15");
		sum[16] = PlayerPrefs.GetInt ("aaa16");
		sum[17] = PlayerPrefs.GetInt ("aaa17");
		sum[18] = PlayerPrefs.GetInt ("aaa18");
		sum[19] = PlayerPrefs.GetInt ("aaa19");
		sum[20] = PlayerPrefs.GetInt ("aaa20");
		sum[21] = PlayerPrefs.GetInt ("aaa21");
		sum[22] = PlayerPrefs.GetInt ("aaa22");
		sum[23] = PlayerPrefs.GetInt ("aaa23");
		sum[24] = PlayerPrefs.GetInt ("aaa24");
		sum[25] = PlayerPrefs.GetInt ("aaa25");
		sum[26] = PlayerPrefs.GetInt ("aaa26");
		sum[27] = PlayerPrefs.GetInt ("aaa27");
		sum[28] = PlayerPrefs.GetInt ("aaa28");
		sum[29] = PlayerPrefs.GetInt ("aaa29");
		sum[30] = PlayerPrefs.GetInt ("aaa30");
		sum[31] = PlayerPrefs.GetInt ("aaa31");
		sum[32] = PlayerPrefs.GetInt ("aaa32");
		sum[33] = PlayerPrefs.GetInt ("aaa33");
		sum[34] = PlayerPrefs.GetInt ("aaa34");
		sum[35] = PlayerPrefs.GetInt ("aaa35");
		sum[36] = PlayerPrefs.GetInt ("aaa36");
		sum[37] = PlayerPrefs.GetInt ("aaa37");
		
		rewardpanel.SetActive(false);
		// Loading starts here so an interstitial can already be loaded by the first button press.
		RequestInterstitial ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Every field is written and saved each frame, so a change made by any script is stored
		// within one frame without its own save call.
		PlayerPrefs.SetInt ("ind1",ind1);
		PlayerPrefs.SetInt ("ind2",ind2);
		PlayerPrefs.SetInt ("ind3",ind3);
		PlayerPrefs.SetInt ("ind4",ind4);
		PlayerPrefs.SetInt ("ind5",ind5);
		PlayerPrefs.SetInt ("ind6",ind6);

		PlayerPrefs.SetInt ("mis1",mis1);
		PlayerPrefs.SetInt ("mis2",mis2);
		PlayerPrefs.SetInt ("mis3",mis3);
		
		PlayerPrefs.SetInt ("aaa",sum[0]);
		PlayerPrefs.SetInt ("aaa1",sum[1]);
		PlayerPrefs.SetInt ("aaa2",sum[2]);
		PlayerPrefs.SetInt ("aaa3",sum[3]);
		PlayerPrefs.SetInt ("aaa4",sum[4]);
		PlayerPrefs.SetInt ("aaa5",sum[5]);
		PlayerPrefs.SetInt ("aaa6",sum[6]);
		PlayerPrefs.SetInt ("aaa7",sum[7]);
		PlayerPrefs.SetInt ("aaa8",sum[8]);
		PlayerPrefs.SetInt ("aaa9",sum[9]);
		PlayerPrefs.SetInt ("aaa10",sum[10]);
		PlayerPrefs.SetInt ("aaa11",sum[11]);
		PlayerPrefs.SetInt ("aaa12",sum[12]);
		PlayerPrefs.SetInt ("aaa13",sum[13]);
		PlayerPrefs.SetInt ("aaa14",sum[14]);
		PlayerPrefs.SetInt ("aaa15",sum[15]);
		PlayerPrefs.SetInt ("aaa16",sum[16]);
		PlayerPrefs.SetInt ("aaa17",sum[17]);
		PlayerPrefs.SetInt ("aaa18",sum[18]);
		PlayerPrefs.SetInt ("aaa19",sum[19]);
		PlayerPrefs.SetInt ("aaa20",sum[20]);
		PlayerPrefs.SetInt ("aaa21",sum[21]);
		PlayerPrefs.SetInt ("aaa22",sum[22]);
		PlayerPrefs.SetInt ("aaa23",sum[23]);
		PlayerPrefs.SetInt ("aaa24",sum[24]);
		PlayerPrefs.SetInt ("aaa25",sum[25]);
		PlayerPrefs.SetInt ("aaa26",sum[26]);
		PlayerPrefs.SetInt ("aaa27",sum[27]);
		PlayerPrefs.SetInt ("aaa28",sum[28]);
		PlayerPrefs.SetInt ("aaa29",sum[29]);
		PlayerPrefs.SetInt ("aaa30",sum[30]);
		PlayerPrefs.SetInt ("aaa31",sum[31]);
		PlayerPrefs.SetInt ("aaa32",sum[32]);
		PlayerPrefs.SetInt ("aaa33",sum[33]);
		PlayerPrefs.SetInt ("aaa34",sum[34]);
		PlayerPrefs.SetInt ("aaa35",sum[35]);
		PlayerPrefs.SetInt ("aaa36",sum[36]);
		PlayerPrefs.SetInt ("aaa37",sum[37]);

		textwood.text = Wood.ToString ();
		textstone.text = Stone.ToString ();
		// Only pox gets digit grouping; for example, 25000 shows as 25,000 under a comma-grouping
		// culture.
		textpox.text = pox.ToString ("#,##0");
		textgold.text = Gold.ToString ();

		PlayerPrefs.SetInt ("Wood",Wood);
		PlayerPrefs.SetInt ("Stone",Stone);
		PlayerPrefs.SetInt ("pox",pox);
		PlayerPrefs.SetInt ("Gold",Gold);
		PlayerPrefs.Save ();
	}
	 
	/// <summary>
	/// Prefers the Unity rewarded video, then the interstitial, then a one-second panel.
	/// </summary>
	public void UnityRewardWood () 
	{
		if (Advertisement.IsReady("rewardedVideo"))
        {
            // With a rewarded video, Wood is granted only when the callback reports Finished; a
            // skipped or failed ad grants nothing.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
		else if (interstitial.IsLoaded())
		{
			// The interstitial offers no completion result here, so Wood is granted as soon as it
			// is shown.
			interstitial.Show();
			Wood += 1;
			GetComponent<AudioSource>().Play();
		}
		else
		{
			// With no ad ready, the panel is shown and pan hides it again after one second.
			rewardpanel.SetActive(true);
			StartCoroutine(pan());
		}
	}


	void HandleShowResult(ShowResult result) 
		{
			switch (result)
			{
				case ShowResult.Finished:
					Debug.Log("The ad was successfully shown.");
					Wood += 1;
					GetComponent<AudioSource>().Play();
					break;
				case ShowResult.Skipped:
					Debug.Log("The ad was skipped before reaching the end.");
					break;
				case ShowResult.Failed:
					Debug.LogError("The ad failed to be shown.");
					break;
			}
		}

	/// <summary>
	/// Shows the same ad choice as UnityRewardWood but grants nothing, and does nothing when
	/// neither ad is ready.
	/// </summary>
	public void UnityRewardWood2 () 
	{
		if (Advertisement.IsReady("rewardedVideo"))
        {
        	Advertisement.Show("rewardedVideo");
        }
		else if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}

	/// <summary>
	/// Same flow as UnityRewardWood, but grants Gold through HandleShowResult2.
	/// </summary>
	public void UnityRewardGold () 
	{
		if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult2 };
            Advertisement.Show("rewardedVideo", options);
        }
		else if (interstitial.IsLoaded())
		{
			interstitial.Show();
			Gold += 1;
			GetComponent<AudioSource>().Play();
		}
		else
		{
			rewardpanel.SetActive(true);
			StartCoroutine(pan());
		}
	}


	void HandleShowResult2(ShowResult result) 
		{
			switch (result)
			{
				case ShowResult.Finished:
					Debug.Log("The ad was successfully shown.");
					Gold += 1;
					GetComponent<AudioSource>().Play();
					break;
				case ShowResult.Skipped:
					Debug.Log("The ad was skipped before reaching the end.");
					break;
				case ShowResult.Failed:
					Debug.LogError("The ad failed to be shown.");
					break;
			}
		}
	/// <summary>
	/// Reverses the preference: the interstitial is tried first, then the default Unity placement.
	/// Both paths grant Stone at once, since no result callback is passed.
	/// </summary>
	public void GoogleRewardStone () 
	{
		 if (interstitial.IsLoaded())
		{
			interstitial.Show();
			Stone += 1;
			GetComponent<AudioSource>().Play();
		}
		else if (Advertisement.IsReady())
		{
			Advertisement.Show();
			Stone += 1;
			GetComponent<AudioSource>().Play();
		}
		else
		{
			rewardpanel.SetActive(true);
			StartCoroutine(pan());
		}
	}

	public void GoogleRewardStone2 () 
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}

	/// <summary>
	/// Both ad paths add 10000 pox immediately; for example, 5000 becomes 15000.
	/// </summary>
	public void GoogleRewardMoney () 
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			pox += 10000;
			GetComponent<AudioSource>().Play();
		}
		else if (Advertisement.IsReady())
		{
			Advertisement.Show();
			pox += 10000;
			GetComponent<AudioSource>().Play();
		}
		else
		{
			rewardpanel.SetActive(true);
			StartCoroutine(pan());
		}
	}

	/// <summary>
	/// Hides the reward panel one second after the coroutine starts.
	/// </summary>
	IEnumerator pan()
	{
		yield return new WaitForSeconds(1f);
		rewardpanel.SetActive(false);
	}
	 
	/// <summary>
	/// Creates the interstitial and subscribes the close handler before the first load, so every
	/// later close triggers a reload.
	/// </summary>
	private void RequestInterstitial()
    {
        string adUnitId = "YOUR_AD_UNIT_ID";
 
        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);
 
		// Called when the ad is closed.
        interstitial.OnAdClosed += HandleOnAdClosed;
 
        // Load the interstitial with the request.
        requestNewInterstitial();
		
		
    }
 
    public void requestNewInterstitial()
    {
        // The request lists the simulator and one device ID as test devices.
        AdRequest request = new AdRequest.Builder()
 
            .AddTestDevice(AdRequest.TestDeviceSimulator)       // Simulator.
            .AddTestDevice("YOUR_TEST_DEVICE_ID")  // Test device.
            .Build();
		
        interstitial.LoadAd(request);
		
    }
 
    /// <summary>
    /// Requests a new ad after each close, so later IsLoaded checks can succeed again.
    /// </summary>
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
		requestNewInterstitial();
    }

	/// <summary>
	/// Ad with no reward: Unity first, then the interstitial.
	/// </summary>
	public void UnityAd () 
	{
		if (Advertisement.IsReady())
        {
        	Advertisement.Show();
        }
		
		else if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}

	/// <summary>
	/// Ad with no reward: the interstitial first, then Unity.
	/// </summary>
	public void GoogleAd () 
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		
		else if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}
	 
		 
}
