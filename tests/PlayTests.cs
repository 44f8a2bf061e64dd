/*
 * Drives the scene scripts through Host: missions and rewards, the animal and the Wasted loss
 * timers, pause, travel between scenes, SaveSystem's file, fitness zones, dances, the horse, the
 * water camera and the ad objects. Each test wires objects with Make and runs a frame so Start has
 * run. It then sends trigger messages or calls button methods and checks panels, HUD values,
 * Time.timeScale, AudioListener.volume, the active scene and the ad counters. Run lengths are
 * multiples of 0.25 s, so a timer's edge is checked one frame before its length and again at it.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Advertisements;
using Xunit;

public class PlayTests : Host
{
	[Fact]
	public void AMissionRunsFromItsStartToItsReward ()
	{
		MoneySave save = Hud ();
		// The player is tagged Target, the tag the mission and reward triggers answer to.
		Point player = Make<Point> (null, "Target");
		Collider body = player.gameObject.AddComponent<Collider> ();
		Missions missions = Make<Missions> (m => {
			m.MoneySave = save.gameObject;
			m.Player = player.gameObject;
		});
		// The reward trigger shares the missions' RewardPanel, so entering it opens the panel that
		// GetReward1 then closes.
		GetReward reward = Make<GetReward> (g => g.RewardPanel = missions.RewardPanel);
		Run ();
		Enter (missions, body);
		Assert.True (missions.InfoPanel.activeSelf);
		missions.StartMission ();
		Assert.False (missions.InfoPanel.activeSelf || missions.Mission1.activeSelf || missions.Mission2.activeSelf || missions.Mission3.activeSelf);
		Assert.True (missions.Arrow.activeSelf && missions.CheckpointPanel.activeSelf && missions.CheckpointText.activeSelf && missions.CheckpointController.activeSelf);
		// Two checkpoint entries must show as 2 on the player's text once a frame has run.
		Enter (player, Body ("checkpoint"));
		Enter (player, Body ("checkpoint"));
		Run ();
		Assert.Equal ("2", player.text.text);
		Enter (reward, body);
		Assert.True (missions.RewardPanel.activeSelf);
		missions.GetReward1 ();
		// The reward must add 20000 pox, set mis1 and put the player's point back to 0.
		Assert.Equal ((20000, 1, 0), (save.pox, save.mis1, player.point));
		Assert.True (missions.Mission2.activeSelf && missions.Mission3.activeSelf && Playing (missions.AudioEffect));
		Assert.False (missions.Mission1.activeSelf || missions.Sign1.activeSelf || missions.Arrow.activeSelf || missions.RewardPanel.activeSelf || missions.CheckpointController.activeSelf);
		// A new Missions on the same HUD starts at mission two, since mis1 is set.
		missions = Make<Missions> (m => m.MoneySave = save.gameObject);
		Run ();
		Assert.False (missions.Mission1.activeSelf || missions.Sign1.activeSelf);
		Assert.True (missions.Mission2.activeSelf && missions.Sign2.activeSelf);
	}

	[Fact]
	public void TheOtherMissionsPayAndReopenOnlyUnfinishedOnes ()
	{
		MoneySave save = Hud ();
		save.mis1 = 1;
		Missions missions = Make<Missions> (m => {
			m.MoneySave = save.gameObject;
			m.Player = Make<Point> ().gameObject;
		});
		Run ();
		missions.StartMission ();
		missions.GetReward2 ();
		Assert.True (missions.Mission3.activeSelf);
		Assert.False (missions.Mission1.activeSelf || missions.Sign2.activeSelf);
		missions.StartMission ();
		missions.GetReward3 ();
		Assert.False (missions.Mission1.activeSelf || missions.Mission2.activeSelf || missions.Sign3.activeSelf);
		// Rewards two and three together must bring pox from 0 to 50000 and mark both missions.
		Assert.Equal ((50000, 1, 1), (save.pox, save.mis2, save.mis3));
	}

	[Fact]
	public void OnlyTheTargetOpensTheMissionAndRewardPanels ()
	{
		Missions missions = Make<Missions> (m => m.MoneySave = Hud ().gameObject);
		GetReward reward = Make<GetReward> ();
		Run ();
		// Make leaves wired GameObjects active, so the panels are hidden first to see whether a
		// Player entry turns them on.
		missions.InfoPanel.SetActive (false);
		reward.RewardPanel.SetActive (false);
		Enter (missions, Body ("Player"));
		Enter (reward, Body ("Player"));
		Assert.False (missions.InfoPanel.activeSelf || reward.RewardPanel.activeSelf);
	}

	static NavMeshTrig Cub (Udar player)
	{
		return Make<NavMeshTrig> (n => {
			n.player = player.gameObject;
			n.kendani.AddComponent<Animator> ();
			n.kendani.AddComponent<NavMeshAgent> ();
			// The animal starts 10 units along x from the player's origin.
			n.kendani.transform.position = new Vector3 (10f, 0f, 0f);
		});
	}

	static died Boar (Udar player, NavMeshTrig cub)
	{
		return Make<died> (d => {
			d.player = player.gameObject;
			d.cub = cub.gameObject;
			// Boar points at the died script's own object, which is tagged boar.
			d.Boar = d.gameObject;
		}, "boar");
	}

	[Fact]
	public void AHitInTheAttackWindowKillsTheAnimalForGood ()
	{
		Udar player = Make<Udar> (null, "Player");
		NavMeshTrig cub = Cub (player);
		died boar = Boar (player, cub);
		player.transform.position = new Vector3 (3f, 0f, 4f);
		Run ();
		// The player's OnTriggerStay must start the chase: the agent's destination becomes the
		// player's position (3, 0, 4), and run is set.
		Enter (cub, player.gameObject.AddComponent<Collider> (), "OnTriggerStay");
		Run ();
		Assert.Equal (player.transform.position, cub.kendani.GetComponent<NavMeshAgent> ().destination);
		Assert.True (cub.kendani.GetComponent<Animator> ().GetBool ("run"));
		player.udar ();
		Assert.True (player.GetComponent<Animator> ().GetBool ("udar"));
		// A body tagged Udar entering right after udar is a hit inside the window.
		Enter (boar, Body ("Udar"));
		Assert.True (boar.GetComponent<Animator> ().GetBool ("died"));
		Assert.Equal ((0, false, 1), (cub.ind, cub.aa, player.boar));
		Assert.False (cub.gameObject.activeSelf || boar.slider.activeSelf);
		Run ();
		// Engine.Start drops every object, routine and cached PlayerPrefs but keeps the data
		// folder, so the boar made next must be gone by its first frame.
		Engine.Start ("ToIsland1");
		player = Make<Udar> ();
		boar = Boar (player, Cub (player));
		Run ();
		Assert.True (boar == null);
	}

	[Fact]
	public void AHitOutsideTheAttackWindowKillsNothing ()
	{
		Udar player = Make<Udar> ();
		died boar = Boar (player, Cub (player));
		Run ();
		// One hit comes before udar and one comes 1 s (four frames) after it, and neither may
		// count.
		Enter (boar, Body ("Udar"));
		player.udar ();
		Run (1f);
		Enter (boar, Body ("Udar"));
		Assert.Equal (0, player.boar);
		Assert.False (boar.GetComponent<Animator> ().GetBool ("died"));
	}

	[Fact]
	public void NineSecondsCloseToTheAnimalLoseTheGame ()
	{
		Udar player = Make<Udar> ();
		NavMeshTrig cub = Cub (player);
		Run ();
		// At 2 units away, 8.75 s is 35 frames, one short of nine seconds, and the warning slider
		// must be up.
		cub.kendani.transform.position = new Vector3 (2f, 0f, 0f);
		Run (8.75f);
		Assert.True (cub.slider.activeSelf);
		// At x = -2 the distance is 4, which must hide the slider; the full 9.25 s that follow are
		// then needed for the loss.
		player.transform.position = new Vector3 (-2f, 0f, 0f);
		Run ();
		Assert.False (cub.slider.activeSelf);
		player.transform.position = default (Vector3);
		Run (9.25f);
		Assert.True (cub.Losspanel.activeSelf);
		Assert.False (cub.MainPanel.activeSelf || cub.slider.activeSelf);
		// After the loss, 5 s of frames must leave time and sound at 0; with timeScale at 0,
		// Engine.Frame adds no time.
		Run (5f);
		Assert.Equal ((0f, 0f), (Time.timeScale, AudioListener.volume));
	}

	[Fact]
	public void NineSecondsInTheWastedZoneLoseAndNewGameStartsAgain ()
	{
		Ads ();
		SaveSystem saves = Make<SaveSystem> (s => s.saved = true);
		// NewGameLevelName sets the scene NewGame must load.
		Wasted wasted = Make<Wasted> (w => w.NewGameLevelName = "ToIsland1");
		Run ();
		Enter (wasted, Body ("Target"));
		Assert.True (wasted.slider.activeSelf);
		Assert.False (wasted.JumpButton.activeSelf);
		// 37 frames pass nine seconds: one interstitial and the loss panel are expected.
		Run (9.25f);
		Assert.Equal (1, InterstitialAd.shown);
		Assert.True (wasted.lossPanel.activeSelf);
		Assert.False (wasted.Audio.activeSelf || wasted.MainPanel.activeSelf || wasted.slider.activeSelf);
		Run (5f);
		Assert.Equal ((0f, 0f), (Time.timeScale, AudioListener.volume));
		wasted.NewGame ();
		Run ();
		// NewGame must set time and sound back to 1, load ToIsland1 and clear SaveSystem's saved.
		Assert.Equal ((1f, 1f, "ToIsland1", false), (Time.timeScale, AudioListener.volume, Scene, saves.saved));
	}

	[Fact]
	public void LeavingTheWastedZoneResetsItsTimer ()
	{
		Ads ();
		Make<SaveSystem> ();
		Wasted wasted = Make<Wasted> ();
		Collider target = Body ("Target");
		Run ();
		Enter (wasted, Body ("Player"));
		Assert.True (wasted.JumpButton.activeSelf);
		Enter (wasted, target);
		// 5 s, a leave, then another 5 s: these 10 s would pass nine without the reset, yet no
		// loss panel is expected.
		Run (5f);
		Enter (wasted, target, "OnTriggerExit");
		Assert.True (wasted.JumpButton.activeSelf);
		Run ();
		Enter (wasted, target);
		Run (5f);
		Assert.False (wasted.lossPanel.activeSelf);
		wasted.Menu ();
		Run ();
		Assert.Equal ("ToMenu", Scene);
	}

	[Fact]
	public void PauseFreezesTheGameUntilContinue ()
	{
		Ads ();
		SaveSystem saves = Make<SaveSystem> (s => s.saved = true);
		PauseScript pause = Make<PauseScript> (p => {
			p.MainCamera.transform.position = new Vector3 (1f, 2f, 3f);
			p.MainCamera.transform.rotation = Quaternion.Euler (0f, 90f, 0f);
		});
		Run ();
		// Press holds escape for the next frame only, as Frame clears pressed keys at its end.
		Engine.Press ("escape");
		Run ();
		Assert.Equal ((0f, 0f), (Time.timeScale, AudioListener.volume));
		Assert.True (pause.PauseCanvas.activeSelf && pause.Camera2.activeSelf);
		Assert.False (pause.MainCanvas.activeSelf || pause.MainCamera.activeSelf);
		// Camera2 must take the main camera's position and rotation when pausing.
		Assert.Equal (new Vector3 (1f, 2f, 3f), pause.Camera2.transform.position);
		Assert.Equal (90f, pause.Camera2.transform.rotation.eulerAngles.y);
		Engine.Press ("escape");
		Run ();
		Assert.Equal ((1f, 1f), (Time.timeScale, AudioListener.volume));
		Assert.False (pause.PauseCanvas.activeSelf || pause.Camera2.activeSelf);
		Assert.True (pause.MainCanvas.activeSelf && pause.MainCamera.activeSelf);
		pause.AdGoogle ();
		pause.Pause ();
		pause.Menu ();
		Run ();
		// Menu after Pause must undo the freeze, load ToMenu and clear saved, with two
		// interstitials in all after these calls.
		Assert.Equal ((1f, 1f, "ToMenu", false, 2), (Time.timeScale, AudioListener.volume, Scene, saves.saved, InterstitialAd.shown));
	}

	[Fact]
	public void TravelShowsAnAdAndLoadsTheLevel ()
	{
		Ads ();
		SaveSystem saves = Make<SaveSystem> ();
		Run ();
		Make<Go> ().GO ("ToHome1");
		Run ();
		Assert.Equal (("ToHome1", 1), (Scene, InterstitialAd.shown));
		MoneySave save = Hud ();
		// A Target entering IslandorCity must load ToCity1, store ind6 as 1 and show a Unity ad.
		Enter (Make<IslandorCity> (i => i.MoneySave = save.gameObject), Body ("Target"));
		Run ();
		Assert.Equal (("ToCity1", 1, 1), (Scene, PlayerPrefs.GetInt ("ind6"), Advertisement.shown));
		Collider tuft = Body ("Player");
		tuft.transform.position = new Vector3 (10f, 1f, 5f);
		tuft.transform.rotation = Quaternion.Euler (0f, 450f, 0f);
		Enter (Make<LoadScene> (l => {
			l.tuft = tuft.gameObject;
			l.level = "ToCity2";
		}), tuft);
		// These are saved at once on entry, before any frame: the level, the position with x 10
		// turned into 12, the turn of 90 and saved set.
		Assert.Equal (("ToCity2", new Vector3 (12f, 1f, 5f), 90f, true), (saves.level, saves.pos, saves.rot, saves.saved));
		Run ();
		Assert.Equal (("ToCity2", 2), (Scene, Advertisement.shown));
		tuft = Body ("Player");
		LoadCity city = Make<LoadCity> (l => l.tuft = tuft.gameObject);
		// A Player body other than the wired tuft changes nothing; only tuft's entry loads ToCity1
		// with a third Unity ad.
		Enter (city, Body ("Player"));
		Run ();
		Assert.Equal ("ToCity2", Scene);
		Enter (city, tuft);
		Run ();
		Assert.Equal (("ToCity1", 3), (Scene, Advertisement.shown));
	}

	[Fact]
	public void SaveSystemKeepsOneInstanceAndSavesToAFile ()
	{
		SaveSystem saves = Make<SaveSystem> ();
		SaveSystem copy = Make<SaveSystem> ();
		Run ();
		// The second SaveSystem is removed by the frame's end, and instance stays on the first.
		Assert.True (copy == null);
		Assert.Same (saves, SaveSystem.instance);
		saves.setLevel ("ToCity1");
		saves.setPos (new Vector3 (10f, 1f, 5f));
		saves.setRot (90f);
		saves.Save ();
		Assert.Contains ("\"l\":\"ToCity1\"", File.ReadAllText (Application.persistentDataPath + "/playerInfo.dat"));
		// The unload happens during the next frame, not at the call; the active scene name is
		// empty afterwards.
		saves.addSceneToUnload ("Scene");
		Assert.Equal ("Scene", Scene);
		Run ();
		Assert.Equal ("", Scene);
		Assert.True (saves == SaveSystem.instance);
		saves.pos = default (Vector3);
		saves.Load ();
		// Load reads the file written by Save: the test expects (14, 1, 5) from the (10, 1, 5)
		// given to setPos, 90 and saved set.
		Assert.Equal ((new Vector3 (14f, 1f, 5f), 90f, true), (saves.getPos (), saves.getRot (), saves.isSaved ()));
	}

	[Fact]
	public void HomesHaveFixedSpotsAndNoFileClearsSaved ()
	{
		SaveSystem saves = Make<SaveSystem> (s => s.saved = true);
		// A fresh data folder has no playerInfo.dat, so Load must clear saved.
		saves.Load ();
		Assert.False (saves.saved);
		saves.setLevel ("ToHome1");
		saves.setPos (new Vector3 (10f, 1f, 5f));
		// For ToHome1 the given position is replaced by a fixed one.
		Assert.Equal (new Vector3 (155.1f, 20.04f, 130.2f), saves.pos);
		saves.setLevel ("xxHome");
		saves.Save ();
		saves.Load ();
		// Saving and loading level xxHome must give another fixed spot.
		Assert.Equal (new Vector3 (841.2722f, 1.210763f, 170.8203f), saves.pos);
	}

	[Fact]
	public void FitnessPlacesThePlayerAndSwapsTheButtons ()
	{
		foreach (var (type, exercise, flag, spot, turn) in new[] {
			(typeof (FitnessBox), "box", "Box", new Vector3 (-2.81f, 0.123f, 7.535f), 180f),
			(typeof (FitnessRun), "run", "Run", new Vector3 (2.427f, 0.2616f, 35f), 180f),
			(typeof (FitnessWalk), "walk", "Walk", new Vector3 (-5.383f, 0.2616f, 35f), 180f)
		}) {
			dynamic zone = Make (type, z => z.player.AddComponent<Animator> ());
			Run ();
			Assert.False (zone.button1.activeSelf || zone.button2.activeSelf);
			Enter (zone, Body ("Player"));
			Assert.True (zone.button1.activeSelf);
			// Calls the exercise method named by the lower-case string: box, run or walk.
			type.GetMethod (exercise).Invoke (zone, null);
			Animator anim = zone.player.GetComponent<Animator> ();
			Assert.True (anim.GetBool (flag) && zone.button2.activeSelf);
			// Each exercise places the player at its spot, turned to 180 degrees.
			Assert.Equal ((spot, turn), (zone.player.transform.position, zone.player.transform.rotation.eulerAngles.y));
			Assert.False (zone.button1.activeSelf);
			zone.stop ();
			Assert.False (anim.GetBool (flag) || zone.button2.activeSelf);
		}
		FitnessSalto salto = Make<FitnessSalto> (z => z.player.AddComponent<Animator> ());
		Run ();
		salto.Salto ();
		// Eleven frames make 2.75 s with Salto still set; the twelfth frame, at 3 s, must clear
		// it.
		Run (2.75f);
		Assert.True (salto.player.GetComponent<Animator> ().GetBool ("Salto"));
		Run ();
		Assert.False (salto.player.GetComponent<Animator> ().GetBool ("Salto"));
	}

	[Fact]
	public void AnyoneLeavingAFitnessZoneHidesItsButton ()
	{
		FitnessSalto salto = Make<FitnessSalto> ();
		Run ();
		Enter (salto, Body ("Target"));
		Assert.False (salto.button1.activeSelf);
		Enter (salto, Body ("Player"));
		Enter (salto, Body ("Target"), "OnTriggerExit");
		// A Target leaving must hide the button the Player opened.
		Assert.False (salto.button1.activeSelf);
	}

	[Fact]
	public void DancesTakeTurnsWithStops ()
	{
		PlayerAnim dancer = Make<PlayerAnim> ();
		Animator anim = dancer.GetComponent<Animator> ();
		Run ();
		dancer.Dance ();
		Assert.True (anim.GetBool ("1") && !anim.GetBool ("stop_dance"));
		dancer.Dance ();
		Assert.True (anim.GetBool ("stop_dance") && !anim.GetBool ("2"));
		dancer.Dance ();
		dancer.Dance ();
		// Four calls must reach 2, and the fifth call reaches 3.
		Assert.True (anim.GetBool ("2") && !anim.GetBool ("3"));
		dancer.Dance ();
		Assert.True (anim.GetBool ("3"));
	}

	[Fact]
	public void TheHorseOffersItsSeatToThePlayerInside ()
	{
		HorseControl horse = Make<HorseControl> ();
		Collider player = Body ("Player");
		Run ();
		Assert.False (horse.sit.activeSelf);
		Enter (horse, Body ("Target"));
		Assert.False (horse.sit.activeSelf);
		Enter (horse, player);
		Assert.True (horse.sit.activeSelf);
		Enter (horse, player, "OnTriggerExit");
		Assert.False (horse.sit.activeSelf);
	}

	[Fact]
	public void TheWaterCameraFollowsAtItsOwnHeight ()
	{
		watercam cam = Make<watercam> ();
		cam.transform.position = new Vector3 (0f, 3f, 0f);
		cam.trans.position = new Vector3 (5f, 9f, 7f);
		Run ();
		// The camera takes trans's x and z and keeps its own height of 3.
		Assert.Equal (new Vector3 (5f, 3f, 7f), cam.transform.position);
	}

	[Fact]
	public void AdsAreKeptShownAndFreed ()
	{
		Ad ad = Ads ();
		Ad copy = Ads ();
		Make<Banner> ();
		Make<GTTBanner> ();
		Run ();
		// The second Ad's object is removed by the frame's end, and UnityAdsExample has
		// initialized Unity Ads.
		Assert.True (copy == null && Advertisement.isInitialized);
		Assert.Same (ad, Ad.ad);
		// Banner and GTTBanner each put up one banner at the top.
		Assert.Equal (new[] { AdPosition.Top, AdPosition.Top }, BannerView.showing.ConvertAll (b => b.position));
		UnityEngine.SceneManagement.SceneManager.LoadScene ("ToCity1");
		// The ad object is kept across the load of ToCity1.
		Run ();
		Interstitial interstitial = ad.GetComponent<Interstitial> ();
		ad.AdGoogle ();
		interstitial.ShowAd ();
		ad.AdUnity ();
		// Two interstitials and one Unity ad are expected from these three calls.
		Assert.Equal ((2, 1), (InterstitialAd.shown, Advertisement.shown));
		interstitial.Destroy ();
		interstitial.ShowAd ();
		// After the Interstitial's Destroy, ShowAd must show nothing more.
		Assert.Equal (2, InterstitialAd.shown);
	}
}
