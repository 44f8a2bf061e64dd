/*
 * Shows the sit object only while a collider tagged Player is inside this trigger. Start hides it
 * so it begins off.
 */
using UnityEngine;

public class HorseControl : MonoBehaviour
{
		public GameObject sit;

		void Start ()
		{
				sit.SetActive (false);
	
		}

		void OnTriggerEnter (Collider col)
		{
				if (col.gameObject.tag == "Player") {            
						sit.SetActive (true);
				}
				
		}

		void OnTriggerExit (Collider col)
		{

				if (col.gameObject.tag == "Player") {           

						sit.SetActive (false);
				}
		}

}
