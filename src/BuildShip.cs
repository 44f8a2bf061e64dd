/*
 * Lets the player spend 11 Wood and 9 Stone from a shared MoneySave to build something once.
 * Entering the trigger with a Player-tagged collider shows BuildButton, and Buy either flashes
 * panel for 2 seconds when funds are short, or deducts the cost, sets ind5 to 1, turns bita and
 * vran off and trigger on, and destroys this object. Start reads ind5, so a later load applies the
 * same swap without charging again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;


public class BuildShip : MonoBehaviour
{
		public GameObject BuildButton;
		public GameObject obj;
		public GameObject panel;
		public GameObject Audio;
		public GameObject trigger;
		public GameObject bita;
		public GameObject vran;



		void OnTriggerEnter (Collider col)
		{
				if (col.tag == "Player") {
						BuildButton.SetActive (true);
						
				}
		}
		
		void OnTriggerExit (Collider col)
		{
				if (col.tag == "Player") {
						BuildButton.SetActive (false);
				}
		}

		public void Buy ()
		{
				// Being short on either resource is enough to refuse. For example, Wood 12 with
				// Stone 8 shows panel, schedules pan to hide it, and deducts nothing.
				if (obj.GetComponent<MoneySave> ().Wood < 11 || obj.GetComponent<MoneySave> ().Stone < 9) {
						panel.SetActive (true);
						StartCoroutine (pan ());
				} else if (obj.GetComponent<MoneySave> ().Wood >= 11 && obj.GetComponent<MoneySave> ().Stone >= 9) {
						if (Advertisement.IsReady ())
								Advertisement.Show ();
						obj.GetComponent<MoneySave> ().Wood -= 11;
						obj.GetComponent<MoneySave> ().Stone -= 9;
						obj.GetComponent<MoneySave> ().ind5 = 1;

						bita.SetActive (false);
						BuildButton.SetActive (false);
						Audio.GetComponent<AudioSource> ().Play ();
						trigger.SetActive (true);
						vran.SetActive (false);
						Destroy (gameObject);



				}
				
		}

		IEnumerator pan ()
		{
				yield return new WaitForSeconds (2f);
				panel.SetActive (false);
		}
	
		void Start ()
		{
				// Destroy only takes effect after this frame's updates, so the two SetActive calls
				// at the end of Start still run in this branch.
				if (obj.GetComponent<MoneySave> ().ind5 == 1) {
						vran.SetActive (false);
						trigger.SetActive (true);
						bita.SetActive (false);
						Destroy (gameObject);
				} else {
						trigger.SetActive (false);
				}
				BuildButton.SetActive (false);
				panel.SetActive (false);
	
		}
	
		void Update ()
		{

		}
}
