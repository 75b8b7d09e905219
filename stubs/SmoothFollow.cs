// Stand-in for the standard-assets camera script: keeps its camera behind and above the target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;

	void LateUpdate () {
		if (target == null)
			return;
		transform.position = target.position + new Vector3 (0, height, -distance);
		transform.LookAt (target);
	}
}
