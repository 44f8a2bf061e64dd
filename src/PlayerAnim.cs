using UnityEngine;

/// <summary>
/// Each Dance call alternates between starting a dance and stopping it; starts cycle triggers 1, 2,
/// 3, then back to 1.
/// </summary>
public class PlayerAnim : MonoBehaviour
{
	private Animator anim;

	private int x;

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
			if (x == 0) {
				anim.SetTrigger ("1");
				x = 1;
			}else if (x == 1) {
				anim.SetTrigger ("2");
				x = 2;
			}else if (x == 2) {
				anim.SetTrigger ("3");
				x = 0;
			}
		} else {
			dance = false;
			anim.SetTrigger ("stop_dance");
		}
	}
}
