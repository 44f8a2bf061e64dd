/*
 * Gives one Wood the first time a Player-tagged collider enters this trigger, sets
 * MoneySave.sum[0] to 1 and removes this pickup and ship.
 */
using UnityEngine;

public class money0 : MonoBehaviour
{
    public GameObject obj;
    public GameObject ship;
    
    private float speed=13f;
    void OnTriggerEnter(Collider other)
    {
       
        
        if (other.tag == "Player")
        {
            
            obj.GetComponent<AudioSource>().Play();
            obj.GetComponent<MoneySave>().sum[0] = 1;
            obj.GetComponent<MoneySave>().Wood+=1;
            
            
            // The pickup goes after 0.1 seconds, and ship goes at once.
            Destroy(gameObject,0.1f);
            Destroy(ship);
        }
        
    }
 

    
    

    
    void Start()
    {   
      
       // A value of 1 means the pickup was already collected, so both objects go at startup.
       if (obj.GetComponent<MoneySave>().sum[0] == 1)
        {
            
        
            Destroy(gameObject,0.1f);
            Destroy(ship);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
