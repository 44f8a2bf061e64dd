/*
 * Shows panel while a Player-tagged collider is inside this trigger and hides it when the collider
 * leaves. Take then collects the pickup and sets MoneySave.sum[13] to 1.
 */
using UnityEngine;

public class money13 : MonoBehaviour
{
    public GameObject obj;
    public GameObject ship;
    public GameObject panel;
    
    private float speed=13f;
    void OnTriggerEnter(Collider other)
    {
       
        
        if (other.tag == "Player")
        {
            panel.SetActive(true);
            
            
            
        }
        
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            panel.SetActive(false);
        }
    }
    /// <summary>
    /// Take gives 2 Stone, where the touch pickups give 1, and it does not check the trigger
    /// itself.
    /// </summary>
    public void Take()
    {
        obj.GetComponent<AudioSource>().Play();
            obj.GetComponent<MoneySave>().sum[13] = 1;
            obj.GetComponent<MoneySave>().Stone+=2;
            
            
            Destroy(gameObject,0.1f);
            Destroy(ship);
            // Hiding panel here closes it without waiting for the exit callback.
            panel.SetActive(false);
    }
    
    

    
    void Start()
    {   
      
       // A value of 1 means the pickup was already taken, so the pickup and ship go at startup.
       if (obj.GetComponent<MoneySave>().sum[13] == 1)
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
