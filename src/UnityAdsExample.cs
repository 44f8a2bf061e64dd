/*
 * Starts the ads service with the inspector game ID on supported platforms.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour
{
    public string gameId;

    void Start()
    {
      
          
           
        if (Advertisement.isSupported)
        {
           Advertisement.Initialize(gameId);
        }
 
    }
}
