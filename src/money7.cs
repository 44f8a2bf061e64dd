/*
 * Shows a panel while a "Player"-tagged collider is inside the trigger and hides it on exit. Take
 * grants two Wood, sets sum slot 7, and removes this object and the ship.
 */
using UnityEngine;
using UnityEngine.UI;

public class money7 : MonoBehaviour {
	 
	float speed = 13;

	public GameObject obj;
	public GameObject ship;
	public GameObject panel;


	private void OnTriggerEnter(Collider other)
    {
		if (other.tag == "Player")
        {
			panel.SetActive(true);
        }
    }

	private void OnTriggerExit(Collider other)
    {
		if (other.tag == "Player")
        {
			panel.SetActive(false);
        }
    }

	/// <summary>
	/// Nothing in this class calls Take, so the grant waits for an outside caller.
	/// </summary>
	public void Take()
	{
		obj.GetComponent<AudioSource>().Play();
		obj.GetComponent<MoneySave> ().sum [7] = 1;
		obj.GetComponent<MoneySave> ().Wood += 2;
		Destroy(this.gameObject,0.1f);
		Destroy(ship);
		panel.SetActive(false);
	}

	void Start () {
		if (obj.GetComponent<MoneySave> ().sum [7] == 1) {
			Destroy (this.gameObject,0.1f);
			Destroy(ship); 
		}
	}
	
	void Update () {
		
	}
}
