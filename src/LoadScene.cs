/*
 * When tuft enters, stores the target level name, tuft's position, its yaw and a saved flag
 * through SaveSystem.instance, then loads that level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
		public GameObject tuft;
	
		public string level;

		void OnTriggerEnter (Collider col)
		{
				if (col.gameObject == tuft) {
						Ad.ad.AdUnity ();
						SaveSystem.instance.setLevel (level);
						SaveSystem.instance.setPos (tuft.transform.position);
						// Only the Y euler angle is kept, so any pitch or roll of tuft is not
						// stored.
						SaveSystem.instance.setRot (tuft.transform.rotation.eulerAngles.y);
						SaveSystem.instance.setSaved (true);
						SceneManager.LoadScene (level);
				}
		}
}
