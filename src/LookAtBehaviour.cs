/*
 * Each frame, turns this object to face Target whenever one is assigned.
 */
using UnityEngine;

public class LookAtBehaviour : MonoBehaviour {

	public Transform Target;


	void Start () {
	
	}
	
	void Update () {
	
		if (Target != null)
		{
			transform.LookAt (Target);			
		}


	}
}
