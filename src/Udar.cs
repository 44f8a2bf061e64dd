/*
 * Holds the player's strike state and eight per-animal flags, which died reads in Start and sets
 * on a kill. Awake loads each flag from PlayerPrefs, getting 0 when the key is absent. Update
 * writes all eight back and saves every frame, so a kill is persisted within a frame. udar fires
 * the udar animation trigger and keeps har true for 1 second, the window in which died accepts a
 * hit.
 */
using UnityEngine;
using System.Collections;

public class Udar : MonoBehaviour 
{
		Animator anim;
		public bool har;
		public int boar;
		public int boar2;
		public int bear;
		public int bear2;
		public int wolf;
		public int wolf2;
		public int stag;
		public int stag2;
	
		void Awake ()
		{
				anim = GetComponent<Animator> ();

				boar = PlayerPrefs.GetInt ("boar");
				boar2 = PlayerPrefs.GetInt ("boar2");
				bear = PlayerPrefs.GetInt ("bear");
				bear2 = PlayerPrefs.GetInt ("bear2");
				wolf = PlayerPrefs.GetInt ("wolf");
				wolf2 = PlayerPrefs.GetInt ("wolf2");
				stag = PlayerPrefs.GetInt ("stag");
				stag2 = PlayerPrefs.GetInt ("stag2");
		}

		void Update () 
		{
				PlayerPrefs.SetInt ("boar", boar);
				PlayerPrefs.SetInt ("boar2", boar2);
				PlayerPrefs.SetInt ("bear", bear);
				PlayerPrefs.SetInt ("bear2", bear2);
				PlayerPrefs.SetInt ("wolf", wolf); 
				PlayerPrefs.SetInt ("wolf2", wolf2);
				PlayerPrefs.SetInt ("stag", stag);
				PlayerPrefs.SetInt ("stag2", stag2);

				PlayerPrefs.Save ();

	
		}

		public void udar ()
		{
				har = true;
				anim.SetTrigger ("udar");
				StartCoroutine (harvac ());
		}

		/// <summary>
		/// Calling udar again within the second starts a second timer, but the first one still
		/// clears har when it ends. For example, calls at 0 and 0.5 seconds leave har false from 1
		/// second on.
		/// </summary>
		IEnumerator harvac ()
		{
				yield return new WaitForSeconds (1f);
				har = false;


		}

}
