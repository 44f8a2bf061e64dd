/*
 * Runs on an object whose tag names one of eight animals and works with the flags in the player's
 * Udar. Start destroys every animal object whose flag is already 1. A collider tagged Udar
 * entering while Udar.har is true plays the died animation, stops the chase and countdown in cub's
 * NavMeshTrig, hides slider, sets the flag matching this object's own tag and deactivates cub.
 * Udar then saves that flag, so the animal is removed on later loads.
 */
using UnityEngine;

public class died : MonoBehaviour 
{
		public GameObject player;
		public GameObject cub;
		public GameObject Boar;
		public GameObject Boar2;
		public GameObject Bear;
		public GameObject Bear2;
		public GameObject Wolf;
		public GameObject Wolf2;
		public GameObject Stag;
		public GameObject Stag2;
		public GameObject slider;
			
	
		void Start ()
		{
				if (player.GetComponent<Udar> ().boar == 1) {
						Destroy (Boar);
				}
				if (player.GetComponent<Udar> ().boar2 == 1) {
						Destroy (Boar2);
				}
				if (player.GetComponent<Udar> ().bear == 1) {
						Destroy (Bear);
				}
				if (player.GetComponent<Udar> ().bear2 == 1) {
						Destroy (Bear2);
				}
				if (player.GetComponent<Udar> ().wolf == 1) {
						Destroy (Wolf);
				}
				if (player.GetComponent<Udar> ().wolf2 == 1) {
						Destroy (Wolf2);
				}
				if (player.GetComponent<Udar> ().stag == 1) {
						Destroy (Stag);
				}
				if (player.GetComponent<Udar> ().stag2 == 1) {
						Destroy (Stag2);
				}
		}

		void Update ()
		{

		}

		void OnTriggerEnter (Collider col)
		{

				// har is true only during the 1-second window after Udar.udar, so touching the
				// Udar collider outside a strike does nothing.
				if (col.tag == "Udar" && player.GetComponent<Udar> ().har) {
						GetComponent<Animator> ().SetTrigger ("died");
					
						cub.GetComponent<NavMeshTrig> ().ind = 0;
						cub.GetComponent<NavMeshTrig> ().aa = false;
						slider.SetActive (false);
						// Only the branch whose string equals this object's tag sets a flag. Any
						// other tag sets none, but the animation, chase stop and cub deactivation
						// still happen.
						if (tag == "bear") {
								player.GetComponent<Udar> ().bear = 1;
						}
						if (tag == "bear2") {
								player.GetComponent<Udar> ().bear2 = 1;
						}
						if (tag == "boar") {
								player.GetComponent<Udar> ().boar = 1;
						}
						if (tag == "boar2") {
								player.GetComponent<Udar> ().boar2 = 1;
						}
						if (tag == "wolf") {
								player.GetComponent<Udar> ().wolf = 1;
						}
						if (tag == "wolf2") {
								player.GetComponent<Udar> ().wolf2 = 1;
						}
						if (tag == "stag") {
								player.GetComponent<Udar> ().stag = 1;
						}
						if (tag == "stag2") {
								player.GetComponent<Udar> ().stag2 = 1;
						}
					
						// Deactivating cub also stops its NavMeshTrig Update from running.
						cub.SetActive (false);
				}
		}

}
