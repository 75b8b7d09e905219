/*
 * Destroys every object whose collider enters this object's trigger, with no tag check.
 */
using UnityEngine;

public class Destructor : MonoBehaviour {


	void OnTriggerEnter (Collider col)
	{
		Destroy(col.gameObject);
	}
}
