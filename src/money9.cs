/*
 * On contact with a "Player"-tagged collider, grants one Stone, sets sum slot 9, and removes
 * itself and the linked ship.
 */
using UnityEngine;
using UnityEngine.UI;

public class money9 : MonoBehaviour {
	 
	float speed = 13;

	public GameObject obj;
	public GameObject ship;


	private void OnTriggerEnter(Collider other)
    {
		if (other.tag == "Player")
        {
			obj.GetComponent<AudioSource>().Play();
			obj.GetComponent<MoneySave> ().sum [9] = 1;
			obj.GetComponent<MoneySave> ().Stone += 1;
			Destroy(this.gameObject,0.1f);
			Destroy(ship);
        }
    }

	void Start () {
		// An already-set flag removes both objects at load.
		if (obj.GetComponent<MoneySave> ().sum [9] == 1) {
			Destroy (this.gameObject,0.1f);
			Destroy(ship); 
		}
	}
	
	void Update () {
		
	}
}
