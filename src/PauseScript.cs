/*
 * Escape toggles pause. Pause saves and zeroes time scale and listener volume, swaps the main
 * canvas and camera for the pause canvas and a second camera at the same pose, and Continue
 * reverses this. Menu and NewGame leave the scene after resetting time and volume to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Swaps between the main and a second camera on pause, freezing time and muting audio; Continue
/// restores both to what they were before the pause.
/// </summary>
public class PauseScript : MonoBehaviour
{
	public GameObject MainCanvas;
    public GameObject PauseCanvas;
    public GameObject MainCamera;
    public GameObject Camera2;

    bool pauseEnabled;
    /// <summary>
    /// Captured by Pause and written back by Continue. They hold nothing useful until Pause has
    /// run.
    /// </summary>
    float timeScale, volume;

    public string NewGameLevelName;
	
	// Use this for initialization
	void Start ()
	{
		PauseCanvas.SetActive(false);
        Camera2.SetActive(false);

        pauseEnabled = false;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown ("escape"))
		{
			if (pauseEnabled)
			{
                Continue();
            }
			else if(!pauseEnabled)
			{
				Pause();
			}
            
        }
	}

	public void Pause ()
	{
        MainCamera.SetActive(false);

        // Read before zeroing so Continue returns to the prior scale even if it was not 1.
        timeScale = Time.timeScale;
        volume = AudioListener.volume;
        Time.timeScale = 0;
        AudioListener.volume = 0;
        PauseCanvas.SetActive(true);

        MainCanvas.SetActive (false);

		pauseEnabled = true;

        Camera2.SetActive(true);

        // The main camera is inactive now, but its transform still holds the last view, so the
        // pause view starts from the same spot.
        Camera2.transform.position = MainCamera.transform.position;

        Camera2.transform.rotation = MainCamera.transform.rotation;

    }

	public void Continue ()
	{
       

        Time.timeScale = timeScale;
        AudioListener.volume = volume;
        PauseCanvas.SetActive(false);

		MainCanvas.SetActive (true);

		pauseEnabled = false;

        Camera2.SetActive(false);

        MainCamera.SetActive(true);

    }

	public void Menu ()
	{
        Ad.ad.AdGoogle();

        SaveSystem.instance.setSaved(false);

        // Time scale and listener volume are global and outlive a scene load. Without this reset
        // the loaded scene would start frozen and silent.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        SceneManager.LoadScene("ToMenu");

		
	}

	public void NewGame ()
	{
        Ad.ad.AdGoogle();

        SaveSystem.instance.setSaved(false);

        Time.timeScale = 1;
        AudioListener.volume = 1;
        SceneManager.LoadScene(NewGameLevelName);
    }

    public void AdGoogle()
    {
        Ad.ad.AdGoogle();
    }
}
