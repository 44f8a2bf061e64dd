/*
 * Shows RewardPanel while a collider tagged Target is inside this trigger and hides it when that
 * collider leaves.
 */
using UnityEngine;

public class GetReward : MonoBehaviour
{

		public GameObject RewardPanel;
	
		void Start ()
		{
			
		}
	
		void Update ()
		{
		
		}


		void OnTriggerEnter (Collider col)
		{
				if (col.gameObject.tag == "Target") {
						RewardPanel.SetActive (true);
				}
		}
		void OnTriggerExit (Collider col)
		{
				if (col.gameObject.tag == "Target") {
						RewardPanel.SetActive (false);
				}

		}
}
