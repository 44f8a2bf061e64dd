using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Single instance kept across scene loads that shows the interstitial of the Interstitial on the
/// same object, or a Unity ad when one is ready.
/// </summary>
public class Ad : MonoBehaviour
{
	public static Ad ad;

	void Awake ()
	{
		if (ad == null) {
			DontDestroyOnLoad (gameObject);
			ad = this;
		} else if (ad != this) {
			Destroy (gameObject);
		}
	}

	public void AdGoogle ()
	{
		GetComponent<Interstitial> ().ShowAd ();
	}

	public void AdUnity ()
	{
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
	}
}
