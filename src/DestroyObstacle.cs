using UnityEngine;

public class DestroyObstacle : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Destroys only "hurdle" and "Grass" objects entering its trigger. Anything else passes
	/// untouched.
	/// </summary>
	void OnTriggerEnter (Collider col){
		if(col.gameObject.tag == "hurdle"){
			Destroy(col.gameObject);
		}
		if(col.gameObject.tag == "Grass"){
			Destroy(col.gameObject);
		}
	}
}
