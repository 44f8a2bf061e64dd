/*
 * Puts the player into a running animation on request. A Player-tagged collider entering shows
 * button1. run sets the Animator's Run flag, places the player at a fixed spot facing -180
 * degrees, and swaps button1 for button2. stop clears the flag and hides button2.
 */
using UnityEngine;

public class FitnessRun : MonoBehaviour
{
		public GameObject button1;
		public GameObject button2;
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
				button2.SetActive (false);
		}
		
		void Update ()
		{
			
		}

		public void run ()
		{
				player.GetComponent<Animator> ().SetBool ("Run", true);
				player.transform.position = new Vector3 (2.427f, 0.2616f, 35f);
				player.transform.rotation = Quaternion.Euler (0f, -180f, 0f);
				button2.SetActive (true);
				button1.SetActive (false);
		}
		public void stop ()
		{
				player.GetComponent<Animator> ().SetBool ("Run", false);
				button2.SetActive (false);
		}
}
