/*
 * Collectible flagged in sum slot 35 that grants one Gold when a "Target"-tagged collider enters
 * it. If the flag is already 1 at Start, it destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class money35 : MonoBehaviour {

	public Text Text;
	 
	float speed = 13;

	public GameObject obj;


	private void OnTriggerEnter(Collider other)
    {
		if (other.tag == "Target")
        {
			obj.GetComponent<AudioSource>().Play();
			obj.GetComponent<MoneySave> ().sum[35] = 1;
			obj.GetComponent<MoneySave> ().Gold += 1;
			Destroy(this.gameObject,0.1f);
        }
    }

	private void OnTriggerStay(Collider col)
    {
		if (col.tag == "Target")
        {
			// Minus down is up, at 13 units per second; during the 0.1-second destroy delay it
			// rises about 1.3 units.
			this.transform.Translate (-Vector3.down * speed * Time.deltaTime);
		}
	}

	void Start () {
		if (obj.GetComponent<MoneySave> ().sum[35] == 1) {
			Destroy (this.gameObject,0.1f);
		}
	}
	
	void Update () {
		
	}
}
