using UnityEngine;

[AddComponentMenu ("Camera-Control/LookAtObject/LookAtCameraBehaviour")]
public class LookAtCameraBehaviour : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
		if (Camera.current == null)
		{
			return;
		}
		                                                                             
		 // Uses its own height as the target height, so it turns only about the vertical axis.
		 transform.LookAt (new Vector3(Camera.current.transform.position.x, transform.position.y, Camera.current.transform.position.z));
	}
}
