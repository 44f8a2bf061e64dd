/*
 * Lets a Player-tagged collider buy a one-time item. The trigger zone shows and hides BuyButton,
 * and Buy spends pox and Gold from the MoneySave on obj. A purchase sets MoneySave.ind3 to 1, and
 * Update destroys this object on any frame where that flag is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class buyQuadrobike : MonoBehaviour
{
    public GameObject BuyButton;
    public GameObject obj;
    public GameObject panel;
    public GameObject Audio;
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            BuyButton.SetActive(true);
        }
    }
    void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            BuyButton.SetActive(false);
        }
    }
    public void Buy()
    {
        // Both 30000 pox and 2 Gold are needed. For example, pox 40000 with Gold 1 lands here,
        // while pox 30000 with Gold 2 passes and leaves both at 0.
        if (obj.GetComponent<MoneySave>().pox < 30000 || obj.GetComponent<MoneySave>().Gold < 2)
        {
            panel.SetActive(true);
            // Each failed press starts its own timer, which hides the panel one second later.
            StartCoroutine(pan());
        }
        else  if (obj.GetComponent<MoneySave>().pox >= 30000 && obj.GetComponent<MoneySave>().Gold >= 2)
        {
            // An ad plays only when one is ready; the purchase goes ahead either way.
            if (UnityEngine.Advertisements.Advertisement.IsReady())
            {
                UnityEngine.Advertisements.Advertisement.Show();
            }
                obj.GetComponent<MoneySave>().pox -= 30000;
            obj.GetComponent<MoneySave>().Gold-=2;
            obj.GetComponent<MoneySave>().ind3 = 1;
            BuyButton.SetActive(false);
            Audio.GetComponent<AudioSource>().Play();
            Destroy(gameObject);
        }
    }
    IEnumerator pan() {
        
        yield return new WaitForSeconds(1);
        panel.SetActive(false);
    }
    void Start()
    {
        BuyButton.SetActive(false);
        panel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (obj.GetComponent<MoneySave>().ind3 == 1)
        {
            Destroy(gameObject);
        }
    }

    
}
