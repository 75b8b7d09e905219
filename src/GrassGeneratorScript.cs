/*
 * Spawns a grass prefab every timeStep seconds at a random lane's x, at height 2, 1000 units ahead
 * of the player.
 */
using UnityEngine;

public class GrassGeneratorScript : MonoBehaviour {

	public Transform[] grassPosition;
	public GameObject[] grass;
	public GameObject player;
	public float timeStep;
	private float timer;




	// Use this for initialization
	void Start () {
		timer = timeStep;

	}

	// Update is called once per frame
	void Update () {

		if(timer < 0){
			timer = timeStep;
			// The integer Random.Range(0,1) returns 0, so grass[0] is the prefab used.
			GameObject grassObj = grass[Random.Range(0,1)];
			int randomNum = Random.Range(0,grassPosition.Length);
			Instantiate(grassObj,new Vector3(grassPosition[randomNum].position.x,2,player.transform.position.z + 1000),transform.rotation);

		}
		else{
			timer -= Time.deltaTime;
		}
	
	}
}
