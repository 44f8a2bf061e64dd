/*
 * When a collider tagged Target enters, this calls Ad.ad.AdUnity, sets ind6 to 1 on MoneySave and
 * loads ToCity1. That flag is what makes MenuScript.Play open the city instead of the island.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IslandorCity : MonoBehaviour
{
		public GameObject MoneySave;

		void OnTriggerEnter (Collider col)
		{
				if (col.tag == "Target") {
						Ad.ad.AdUnity ();
						MoneySave.GetComponent<MoneySave> ().ind6 = 1;
						SceneManager.LoadScene ("ToCity1");
				}
		}
}
