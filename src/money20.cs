/*
 * Pays 5000 pox when a Target-tagged collider enters this trigger and sets MoneySave.sum[20] to 1,
 * so Start removes the object whenever that value is already 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class money20 : MonoBehaviour
{
    public Text Text;
     public GameObject obj;
    
    private float speed=13f;
   
    void OnTriggerEnter(Collider other)
    {
       
        
        if (other.tag == "Target")
        {
             obj.GetComponent<AudioSource>().Play();
            obj.GetComponent<MoneySave>().sum[20] = 1;
            
            
            obj.GetComponent<MoneySave>().pox+=5000;
            
            
            Destroy(gameObject,0.1f);
        }
        
    }
     void OnTriggerStay(Collider col)
    {
        if (col.tag == "Target")
        {
            // -Vector3.down points up along the local axes, so with the default 0.02 second
            // physics step each call lifts the object 13 × 0.02 = 0.26 units.
            transform.Translate(-Vector3.down * speed * Time.deltaTime);
        }
    }

    void Start()
    {   
      
       if (obj.GetComponent<MoneySave>().sum[20] == 1)
        {
            
        
            Destroy(gameObject,0.1f);
        }
    }
    void Update()
    {
    }
}
