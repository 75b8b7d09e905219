using UnityEngine;

public class horseAnimatorScript : MonoBehaviour {



	public horseAnimatorScript()
	{

	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
