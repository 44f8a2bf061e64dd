/*
 * Runs the loss sequence after more than 9 continuous seconds inside a Target-tagged trigger. It
 * hides the main panel, slider and Audio object and shows the loss panel. Five seconds later it
 * mutes audio and freezes time. NewGame and Menu reset time and volume before loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Wasted : MonoBehaviour
{
	public GameObject lossPanel;
	public float time;
	/// <summary>
	/// Set to 1 while inside a Target trigger and 0 after leaving. Only 1 lets the timer grow.
	/// </summary>
	public int bul;
	public GameObject slider;
	public GameObject Audio;
	public GameObject MainPanel;
	public GameObject JumpButton;

	public string NewGameLevelName;

	// Use this for initialization
	void Start ()
	{
		lossPanel.SetActive(false);
		slider.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (bul == 1) {
			time += Time.deltaTime;
		} else {
			// Leaving the trigger resets the timer, so the 9 seconds must be spent in one stay.
			time = 0;
		}

		if (time>9) {
           
            Ad.ad.AdGoogle();


            // Reset so the loss branch does not run again on the next frame.
            time = 0;
            Audio.SetActive (false);
			StartCoroutine (audio ());
			MainPanel.SetActive (false);
			lossPanel.SetActive (true);
			slider.SetActive (false);
		}
       

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Target")
		{   
			bul = 1;
			JumpButton.SetActive (false);
			slider.SetActive (true);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "Target")
		{   
			bul = 0;
			JumpButton.SetActive (true);
			slider.SetActive (false);
		}
	}

	IEnumerator audio()
	{
		// WaitForSeconds counts scaled time, so it completes here because time is still running.
		yield return new WaitForSeconds(5);
		AudioListener.volume = 0;
		Time.timeScale = 0;
		
	}

	public void NewGame ()
	{
        Ad.ad.AdGoogle();
        // Undoes the freeze and mute left by the coroutine, since both persist into the loaded
        // scene.
        Time.timeScale = 1;
		AudioListener.volume = 1;
		SceneManager.LoadScene (NewGameLevelName);
		SaveSystem.instance.setSaved (false);

	}

	public void Menu ()
	{
        Ad.ad.AdGoogle();
        Time.timeScale = 1;
		AudioListener.volume = 1;
		SceneManager.LoadScene ("ToMenu");
		SaveSystem.instance.setSaved (false);
	}

}
