/*
 * Each Dance call toggles dancing. Starting a dance fires triggers "1", "2" and "3" in turn, and
 * stopping fires "stop_dance".
 */
using UnityEngine;

public class PlayerAnim : MonoBehaviour
{
	private Animator anim;

	private int nextDance;

	public bool dance;
	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator> ();
		
	}

	public void Dance ()
	{
		if (!dance) {
			dance = true;
			// nextDance starts at 0. Calls one to five fire "1", stop, "2", stop, "3".
			if (nextDance == 0) {
				anim.SetTrigger ("1");
				nextDance = 1;
			}else if (nextDance == 1) {
				anim.SetTrigger ("2");
				nextDance = 2;
			}else if (nextDance == 2) {
				anim.SetTrigger ("3");
				nextDance = 0;
			}
		} else {
			dance = false;
			anim.SetTrigger ("stop_dance");
		}
	}
}
