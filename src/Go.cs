/*
 * GO calls Ad.ad.AdGoogle, then loads the scene named by lvl.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Go : MonoBehaviour {


	public void GO(string lvl ){
			Ad.ad.AdGoogle ();
			SceneManager.LoadScene (lvl);
	}
}
