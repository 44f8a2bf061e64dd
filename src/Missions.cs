/*
 * Runs up to three missions that share one checkpoint route. Start hides each mission and sign
 * whose mis flag in MoneySave is 1, and InfoPanel shows while Target is in the trigger.
 * StartMission hides all mission objects and enables the arrow, the checkpoint UI and
 * CheckpointController. Each GetReward call ends the run, adds a fixed amount to pox, marks its
 * own mission done and resets the Player's Point.point to 0. It also re-shows only the other
 * missions whose flags are still 0.
 */
using UnityEngine;

public class Missions : MonoBehaviour 
{
		public GameObject MoneySave;
		public GameObject Arrow;
		public GameObject InfoPanel;
		public GameObject CheckpointPanel;
		public GameObject CheckpointText;
		public GameObject RewardPanel;
		public GameObject CheckpointController;
		public GameObject Player;
		public GameObject AudioEffect;
		[Header("Missions")]
		public GameObject Mission1;
		public GameObject Mission2;
		public GameObject Mission3;

		public GameObject Sign1;
		public GameObject Sign2;
		public GameObject Sign3;

		void Awake ()
		{

		}

		void Start () 
		{
				// Each flag is checked on its own, so finished missions stay hidden in any
				// combination. Unfinished ones keep whatever active state the scene gave them.
				if (MoneySave.GetComponent<MoneySave> ().mis1 == 1) {
						Mission1.SetActive (false);
						Sign1.SetActive (false);
				}
				if (MoneySave.GetComponent<MoneySave> ().mis2 == 1) {
						Mission2.SetActive (false);
						Sign2.SetActive (false);
				}
				if (MoneySave.GetComponent<MoneySave> ().mis3 == 1) {
						Mission3.SetActive (false);
						Sign3.SetActive (false);
				}
				

		}
	
		void Update () 
		{

		}

		void OnTriggerEnter (Collider col)
		{
				if (col.gameObject.tag == "Target") {
						InfoPanel.SetActive (true);
				}
		}
		void OnTriggerExit (Collider col)
		{
				if (col.gameObject.tag == "Target") {
						InfoPanel.SetActive (false);
				}
		}

		public void StartMission ()
		{
				InfoPanel.SetActive (false);
				// All three are hidden, not just the chosen one, so none of them shows while a run
				// is in progress.
				Mission1.SetActive (false);
				Mission2.SetActive (false);
				Mission3.SetActive (false);
				Arrow.SetActive (true);
				CheckpointPanel.SetActive (true);
				CheckpointText.SetActive (true);
				CheckpointController.SetActive (true);
		}
		public void GetReward1 ()
		{
				// The finished mission is not re-shown here. Mission1 stays hidden from
				// StartMission, and mis1 is set to 1 below, so Start also hides it on the next
				// load. For example, with mis2 at 0 and mis3 at 1, only Mission2 reappears.
				if (MoneySave.GetComponent<MoneySave> ().mis2 == 0) {
						Mission2.SetActive (true);
	
				}
				if (MoneySave.GetComponent<MoneySave> ().mis3 == 0) {
						Mission3.SetActive (true);
	
				}

				AudioEffect.GetComponent<AudioSource> ().Play ();
				Arrow.SetActive (false);
				CheckpointPanel.SetActive (false);
				CheckpointText.SetActive (false);
				RewardPanel.SetActive (false);
				CheckpointController.SetActive (false);
				Sign1.SetActive (false);
				// Mission 1 adds 20000 to pox; missions 2 and 3 each add 25000.
				MoneySave.GetComponent<MoneySave> ().pox += 20000;
				MoneySave.GetComponent<MoneySave> ().mis1 = 1;
				// Resetting the Player's Point.point means the next mission begins from 0.
				Player.GetComponent<Point> ().point = 0;

		}

		/// <summary>
		/// Same steps as GetReward1, applied to mission 2. It re-shows missions 1 and 3 if they are
		/// unfinished, hides Sign2 and adds 25000.
		/// </summary>
		public void GetReward2 ()
		{
				if (MoneySave.GetComponent<MoneySave> ().mis1 == 0) {
						Mission1.SetActive (true);
				}

				if (MoneySave.GetComponent<MoneySave> ().mis3 == 0) {
						Mission3.SetActive (true);
		
				}
				AudioEffect.GetComponent<AudioSource> ().Play ();
				Arrow.SetActive (false);
				CheckpointPanel.SetActive (false);
				CheckpointText.SetActive (false);
				RewardPanel.SetActive (false);
				CheckpointController.SetActive (false);
				Sign2.SetActive (false);
				MoneySave.GetComponent<MoneySave> ().pox += 25000;
				MoneySave.GetComponent<MoneySave> ().mis2 = 1;
				Player.GetComponent<Point> ().point = 0;
				
		}
		
		/// <summary>
		/// Same steps as GetReward1, applied to mission 3. It re-shows missions 1 and 2 if they are
		/// unfinished, hides Sign3 and adds 25000.
		/// </summary>
		public void GetReward3 ()
		{
				if (MoneySave.GetComponent<MoneySave> ().mis1 == 0) {
						Mission1.SetActive (true);
				}
				
				if (MoneySave.GetComponent<MoneySave> ().mis2 == 0) {
						Mission2.SetActive (true);
					
				}
				AudioEffect.GetComponent<AudioSource> ().Play ();
				Arrow.SetActive (false);
				CheckpointPanel.SetActive (false);
				CheckpointText.SetActive (false);
				RewardPanel.SetActive (false);
				CheckpointController.SetActive (false);
				Sign3.SetActive (false);
				MoneySave.GetComponent<MoneySave> ().pox += 25000;
				MoneySave.GetComponent<MoneySave> ().mis3 = 1;
				Player.GetComponent<Point> ().point = 0;
				
		}


}
