// The host's part that Unity plays on the phone: builds the menu scene, presses Play, builds the
// scene that Play loaded, walks the player into the wood pickup money0 and prints what it sees.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	static MoneySave hud;

	static void Main ()
	{
		Engine.Start ("ToMenu");
		Console.WriteLine ("Progress is kept in " + Application.persistentDataPath);

		// "ToMenu": the object kept across loads with the ads, SaveSystem, MoneySave and the menu.
		GameObject ads = new GameObject ("Ads");
		ads.AddComponent<Ad> ();
		ads.AddComponent<Interstitial> ();
		ads.AddComponent<Banner> ();
		ads.AddComponent<UnityAdsExample> ().gameId = "1234567";
		new GameObject ("SaveSystem").AddComponent<SaveSystem> ();
		BuildHud ();
		MenuScript menu = new GameObject ("Menu").AddComponent<MenuScript> ();
		menu.MoneySave = hud.gameObject;
		Run (3);
		Console.WriteLine ("Play");
		menu.Play ();
		Run (1);

		// The scene that Play loaded: the player, the HUD and one wood pickup with its ship.
		BuildHud ();
		GameObject player = new GameObject ("Player");
		player.tag = "Player";
		Collider body = player.AddComponent<Collider> ();
		GameObject pickup = new GameObject ("money0");
		pickup.SetActive (false);
		money0 wood = pickup.AddComponent<money0> ();
		wood.obj = hud.gameObject;
		wood.ship = new GameObject ("ship");
		pickup.SetActive (true);
		Run (3);
		if (pickup == null) {
			Console.WriteLine ("money0 was taken before: it is gone");
		} else {
			Console.WriteLine ("The player walks into money0");
			pickup.SendMessage ("OnTriggerEnter", body);
			Run (3);
			Console.WriteLine ("money0 " + (pickup == null ? "is gone" : "is still there"));
		}
	}

	static void BuildHud ()
	{
		GameObject save = new GameObject ("MoneySave");
		save.SetActive (false);
		hud = save.AddComponent<MoneySave> ();
		hud.textwood = new GameObject ("Wood").AddComponent<Text> ();
		hud.textstone = new GameObject ("Stone").AddComponent<Text> ();
		hud.textpox = new GameObject ("pox").AddComponent<Text> ();
		hud.textgold = new GameObject ("Gold").AddComponent<Text> ();
		hud.rewardpanel = new GameObject ("RewardPanel");
		save.AddComponent<AudioSource> ();
		save.SetActive (true);
	}

	static void Run (int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame (0.1f);
		Console.WriteLine ("Scene " + SceneManager.GetActiveScene ().name + ": Wood " + hud.textwood.text + ", Stone " + hud.textstone.text
		                   + ", pox " + hud.textpox.text + ", Gold " + hud.textgold.text);
	}
}
