/*
 * Drives a chasing creature, kendani, and a timed loss. While the Player stays in this trigger,
 * ind is 1, the run animation is on, this object's AudioSource is enabled and Update steers the
 * NavMeshAgent toward the player every frame. Within 3 units the creature plays harcakum, shows
 * slider and counts time down from 9 while aa is true. When time goes below 0, the loss panel
 * replaces MainPanel, and 5 seconds later audio and game time stop. died clears ind and aa to end
 * the chase.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class NavMeshTrig : MonoBehaviour
{
		public GameObject kendani;
		public GameObject player;
		NavMeshAgent agent;
		Animator anim;
		public int ind;
		bool near;
		bool lost;
		public GameObject Losspanel;
		public GameObject MainPanel;
		public GameObject slider;
		AudioSource source;
		public bool aa = true;
		public float time = 9;
	
		void Start ()
		{
				agent = kendani.GetComponent<NavMeshAgent> ();
				anim = kendani.GetComponent<Animator> ();
				source = GetComponent<AudioSource> ();
				source.enabled = false;
		}

		void OnTriggerStay (Collider col)
		{
				if (col.tag == "Player") {
						kendani.GetComponent<Animator> ().SetBool ("run", true);
						ind = 1;
						source.enabled = true;
				}
		}
		void OnTriggerExit (Collider col)
		{
				if (col.tag == "Player") {

						ind = 0;

						// The run animation is switched off only 3 seconds after the player
						// leaves, while chasing and the sound stop at once.
						StartCoroutine (StopRun ());
						source.enabled = false;
			
				}

		}

		IEnumerator StopRun ()
		{
				yield return new WaitForSeconds (3f);
				kendani.GetComponent<Animator> ().SetBool ("run", false);
		}

		IEnumerator audio ()
		{
				yield return new WaitForSeconds (5f);
				AudioListener.volume = 0f;
				// Setting timeScale to 0 freezes deltaTime-driven updates, and setting the
				// listener volume to 0 mutes all game audio.
				Time.timeScale = 0f;

		}

	
		void Update ()
		{

				if (ind == 1) {
						agent.SetDestination (player.transform.position);
				}
				// At exactly 3 units neither distance branch runs, so the previous frame's state
				// is kept.
				if (Vector3.Distance (player.transform.position, kendani.transform.position) < 3f) {
						anim.SetBool ("harcakum", true);
						near = true;
						slider.SetActive (true);



				}
				// Moving out of range restarts the countdown. For example, 5 seconds close, a step
				// away, then a return starts again from 9, so a loss needs 9 uninterrupted seconds
				// in range.
				if (Vector3.Distance (player.transform.position, kendani.transform.position) > 3f) {
						anim.SetBool ("harcakum", false);
						time = 9;
			
				}
				if (near && Vector3.Distance (player.transform.position, kendani.transform.position) > 3f) {
						slider.SetActive (false);
						near = false;
			
				}
				// aa becomes false once died runs, which freezes time so a defeated creature can
				// no longer cause a loss.
				if (near && aa == true) {
						time -= Time.deltaTime;
				}
				// Stays true every frame after a loss; the audio coroutine starts only the first time.
				if (time < 0f) {
						Losspanel.SetActive (true);
						slider.SetActive (false);
						MainPanel.SetActive (false);
						if (!lost)
								StartCoroutine (audio ());
						lost = true;

				}
	
		}
}
