/*
 * Spins this object each frame by RotationAmount, scaled per second.
 */
using UnityEngine;

[AddComponentMenu ("Camera-Control/LookAtObject/RotateBehaviour")]
public class RotateBehaviour : MonoBehaviour
{
public Vector3 RotationAmount;


void Start () {
	
	}
	
	void Update () {
		
		transform.Rotate (RotationAmount * Time.deltaTime);
	}
}
