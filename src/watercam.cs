/*
 * Each frame follows the target's x and z while keeping this object's own height.
 */
using UnityEngine;

public class watercam : MonoBehaviour
{

	public Transform trans;

	void Start ()
	{
		
	}
	
	void Update ()
	{
		gameObject.transform.position = new Vector3 (trans.position.x, gameObject.transform.position.y, trans.position.z);
	}
}
