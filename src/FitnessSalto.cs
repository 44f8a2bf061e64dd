using UnityEngine;
using System.Collections;

/// <summary>
/// Trigger zone for a timed flip; there is no stop button because it ends by itself.
/// </summary>
public class FitnessSalto : MonoBehaviour
{
		public GameObject button1;
		public GameObject player;

		void OnTriggerEnter (Collider col)
		{
				if (col.tag == "Player") {
						button1.SetActive (true);
					
				}
		}
		
		void OnTriggerExit (Collider col)
		{
				button1.SetActive (false);
		}
		void Start ()
		{
				button1.SetActive (false);

		}

		void Update ()
		{
		
		}

		/// <summary>
		/// Calling this again before the 3 seconds end stops the earlier timer, so the flag lasts 3
		/// seconds from the last call.
		/// </summary>
		public void Salto ()
		{
				player.GetComponent<Animator> ().SetBool ("Salto", true);
				StopAllCoroutines ();
				StartCoroutine (Stop ());

				
		}
		/// <summary>
		/// Resets the Salto flag 3 seconds after it was set.
		/// </summary>
		IEnumerator Stop ()
		{
				yield return new WaitForSeconds (3f);
				player.GetComponent<Animator> ().SetBool ("Salto", false);
		}

}
