using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The host's part, as a scene holds it: each test starts the program afresh with no saved
/// progress, builds its objects, wires them, runs frames and presses buttons.
/// </summary>
public abstract class Host
{
	static readonly string data = Path.Combine (Path.GetTempPath (), "game-tests-" + Environment.ProcessId);

	protected Host ()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", data);
		if (Directory.Exists (data))
			Directory.Delete (data, true);
		Advertisement.isInitialized = false;
		Advertisement.ready = InterstitialAd.fill = true;
		Advertisement.result = ShowResult.Finished;
		Advertisement.shown = InterstitialAd.shown = 0;
		BannerView.showing.Clear ();
		Engine.Start ("Scene");
	}

	protected static string Scene {
		get { return SceneManager.GetActiveScene ().name; }
	}

	/// <summary>
	/// A scene object with an AudioSource, an Animator and the script, its GameObject, Text and
	/// Transform fields wired to objects of their own; wire sets the rest before Awake runs.
	/// </summary>
	protected static Component Make (Type type, Action<dynamic> wire = null, string tag = "Untagged")
	{
		GameObject go = new GameObject (type.Name) { tag = tag };
		go.SetActive (false);
		go.AddComponent<AudioSource> ();
		go.AddComponent<Animator> ();
		Component c = (Component)typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (go, null);
		foreach (FieldInfo f in type.GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			if (f.FieldType == typeof (GameObject))
				f.SetValue (c, Obj (f.Name));
			else if (f.FieldType == typeof (Text))
				f.SetValue (c, Obj (f.Name).AddComponent<Text> ());
			else if (f.FieldType == typeof (Transform))
				f.SetValue (c, Obj (f.Name).transform);
		wire?.Invoke (c);
		go.SetActive (true);
		return c;
	}

	protected static T Make<T> (Action<T> wire = null, string tag = "Untagged") where T : Component, new()
	{
		return (T)Make (typeof (T), c => wire?.Invoke ((T)c), tag);
	}

	protected static GameObject Obj (string name = "GameObject")
	{
		GameObject go = new GameObject (name);
		go.AddComponent<AudioSource> ();
		return go;
	}

	protected static Collider Body (string tag)
	{
		return new GameObject (tag) { tag = tag }.AddComponent<Collider> ();
	}

	protected static MoneySave Hud ()
	{
		return Make<MoneySave> ();
	}

	/// <summary>The object kept across loads with Ad, its Interstitial and Unity Ads' start.</summary>
	protected static Ad Ads ()
	{
		return Make<Ad> (a => {
			a.gameObject.AddComponent<Interstitial> ();
			a.gameObject.AddComponent<UnityAdsExample> ();
		});
	}

	protected static void Enter (Component zone, Collider other, string message = "OnTriggerEnter")
	{
		zone.gameObject.SendMessage (message, other);
	}

	protected static bool Playing (GameObject go)
	{
		return go.GetComponent<AudioSource> ().isPlaying;
	}

	/// <summary>Runs frames of a quarter second for the given time.</summary>
	protected static void Run (float seconds = 0.25f)
	{
		for (float t = 0f; t < seconds - 0.01f; t += 0.25f)
			Engine.Frame (0.25f);
	}
}
