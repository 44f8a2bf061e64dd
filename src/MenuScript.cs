/*
 * Backs the main menu buttons. Play calls Ad.ad.AdGoogle and opens ToIsland1 or ToCity1 depending
 * on MoneySave's ind6. Several handlers open fixed pages with Application.OpenURL, ShareTo sends a
 * text share through an Android intent, and Exit quits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MenuScript : MonoBehaviour 
{
		public GameObject MoneySave;

		bool isProcessing;	
		public void Play()
		{
				Ad.ad.AdGoogle ();
				// Exactly 0 opens ToIsland1. Any other value, such as the 1 that IslandorCity
				// sets, opens ToCity1.
				if (MoneySave.GetComponent<MoneySave> ().ind6 == 0) {
						SceneManager.LoadScene ("ToIsland1");
				} else {
						SceneManager.LoadScene ("ToCity1");
				}


		}
		
		public void GoToTown()
		{
			// This handler and the ones below it only hand a fixed address to Application.OpenURL;
			// nothing is returned or checked.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtdriver");
		}
		public void GoToTown2()
		{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtt2");
		}
		
		public void GoToTown4()
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtt4");
		}
		
		public void GoToTown5()
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtt5");
		}
		public void MoreGames()
		{
		Application.OpenURL("https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID");
		}
		public void Rate()
		{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.gtt3");
		}
		public void PP()
		{
				Application.OpenURL("https://privacy.example/policy");
		}
		
		public void ShareTo() {
			StartCoroutine(ShareScreenshot());
		}
			
		/// <summary>
		/// Waits for the end of the frame before doing any work. In the editor it builds no intent
		/// and only toggles isProcessing. On a device it builds an ACTION_SEND intent with a store
		/// link as EXTRA_TEXT, a subject line and the text/plain type, then starts it from Unity's
		/// current activity.
		/// </summary>
		public IEnumerator ShareScreenshot() {
			isProcessing = true;
			yield return new WaitForEndOfFrame();
			
			if (!Application.isEditor) {
				// The Intent class is needed only to read its static constant names; the separate
				// Intent instance carries the action, extras and type.
				AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
				AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
				intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),"https://play.google.com/store/apps/details?id=com.example.gtt3");
				intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Go To Town 3");
				intentObject.Call<AndroidJavaObject>("setType", "text/plain");
				AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
				
				currentActivity.Call("startActivity", intentObject);
			}
			
			isProcessing = false;
		}
		
		public void Exit()
		{
			// Application.Quit has no effect in the editor.
			Application.Quit();
		}	 

}
