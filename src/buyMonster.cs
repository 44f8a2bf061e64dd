/*
 * Sells one item for 60000 pox and 4 Gold from a MoneySave. A Player-tagged collider entering
 * shows BuyButton. Buy either flashes panel for 1 second when either amount is short, or deducts
 * both, sets ind2 to 1, plays Audio and destroys this object. Update destroys the object whenever
 * ind2 is already 1, whatever set it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class buyMonster : MonoBehaviour {
	public GameObject BuyButton;
	public GameObject obj;
	public GameObject panel;
	public GameObject Audio;


	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			BuyButton.SetActive (true);
			
		}
	}
	
	void OnTriggerExit (Collider col)
	{
		if (col.tag == "Player") {
			BuyButton.SetActive (false);
		}
	}
	
	public void Buy ()
	{
		// Both thresholds must be met. For example, pox 70000 with Gold 3 still refuses.
		if (obj.GetComponent<MoneySave> ().pox < 60000 || obj.GetComponent<MoneySave>().Gold < 4) {
			panel.SetActive (true);
			StartCoroutine (pan ());
		} else if (obj.GetComponent<MoneySave> ().pox >= 60000 && obj.GetComponent<MoneySave>().Gold >= 4) {
			// The ad is shown only if ready; the purchase goes through either way.
			if (Advertisement.IsReady ())
				Advertisement.Show ();
			obj.GetComponent<MoneySave> ().pox -= 60000;
			obj.GetComponent<MoneySave> ().Gold -= 4;
			obj.GetComponent<MoneySave> ().ind2 = 1;
			BuyButton.SetActive (false);
			Audio.GetComponent<AudioSource> ().Play ();
			Destroy (gameObject);
			
			
			
		}
		
	}
	
	IEnumerator pan ()
	{
		yield return new WaitForSeconds (1f);
		panel.SetActive (false);
	}
	
	void Start ()
	{
		BuyButton.SetActive (false);
		panel.SetActive (false);
		
	}
	
	void Update ()
	{
		if (obj.GetComponent<MoneySave> ().ind2 == 1) {


			Destroy (gameObject);
			
			
		} 
	}
}
