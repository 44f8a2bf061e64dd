/*
 * Puts the player into a boxing pose on request. A Player-tagged collider entering shows button1.
 * box sets the Animator's Box flag, snaps the player to a fixed spot facing 180 degrees, and swaps
 * button1 for button2. stop clears the flag and hides button2.
 */
using UnityEngine;

public class FitnessBox : MonoBehaviour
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

		public void box ()
		{
				player.GetComponent<Animator> ().SetBool ("Box", true);
				player.transform.position = new Vector3 (-2.81f, 0.123f, 7.535f);
				player.transform.rotation = Quaternion.Euler (0f, 180f, 0f);
				button2.SetActive (true);
				button1.SetActive (false);

		}
		public void stop ()
		{
				player.GetComponent<Animator> ().SetBool ("Box", false);
				button2.SetActive (false);

		}
}
