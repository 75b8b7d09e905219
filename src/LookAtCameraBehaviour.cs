/*
 * Each frame, turns this object toward the main camera, and skips any frame where there is no main
 * camera.
 */
using UnityEngine;

[AddComponentMenu ("Camera-Control/LookAtObject/LookAtCameraBehaviour")]
public class LookAtCameraBehaviour : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
		if (Camera.main == null)
		{
			return;
		}
		                                                                             
		 // Using this object's own y keeps it upright, so it turns only around the vertical axis.
		 transform.LookAt (new Vector3(Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));
	}
}
