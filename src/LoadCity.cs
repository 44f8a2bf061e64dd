/*
 * Loads ToCity1 after calling Ad.ad.AdUnity, once the specific tuft object enters this trigger; no
 * tag is checked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadCity : MonoBehaviour
{

		public GameObject tuft;
	

		void OnTriggerEnter (Collider col)
		{
				if (col.gameObject == tuft) {
						Ad.ad.AdUnity ();
						SceneManager.LoadScene ("ToCity1");
				}
		}
}
