/*
 * On contact with a "Player"-tagged collider, grants one Wood, sets sum slot 4, and removes itself
 * and the linked ship.
 */
using UnityEngine;
using UnityEngine.UI;

public class money4 : MonoBehaviour {
	 
	float speed = 13;

	public GameObject obj;
	public GameObject ship;


	private void OnTriggerEnter(Collider other)
    {
		if (other.tag == "Player")
        {
			obj.GetComponent<AudioSource>().Play();
			obj.GetComponent<MoneySave> ().sum [4] = 1;
			obj.GetComponent<MoneySave> ().Wood += 1;
			Destroy(this.gameObject,0.1f);
			Destroy(ship);
        }
    }

	void Start () {
		// An already-set flag removes both objects at load.
		if (obj.GetComponent<MoneySave> ().sum [4] == 1) {
			Destroy (this.gameObject,0.1f);
			Destroy(ship); 
		}
	}
	
	void Update () {
		
	}
}
