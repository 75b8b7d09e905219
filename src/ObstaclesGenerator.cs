/*
 * Spawns obstacle prefabs 500 units ahead of a chosen spawn point at a shrinking interval. The
 * pattern comes from a random number whose range widens as the count of spawns grows. Each pattern
 * draws its prefab from a fixed index range of randomallobstacles and its x and z from its own
 * position array, so randomallobstacles must hold index 23. Start_Game sets timeStep to 4 before
 * play.
 */
using UnityEngine;

public class ObstaclesGenerator : MonoBehaviour {

	public Transform[] singleLaneObstaclePos;
	public Transform[] doubleLaneObstaclePos;
	public Transform[] triLaneObstaclePos;
	public Transform[] fullPathObstaclePos;
	
	public float timeStep;
	private float timer;
	
	public GameObject[] randomallobstacles;
	
	int count =0;
	// Use this for initialization
	void Start () {
		timer = timeStep;
	}
	
	/// <summary>
	/// Removes Grass-tagged objects that enter this object's trigger.
	/// </summary>
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Grass"){
			Destroy(col.gameObject);
		}
	}
	
	
	// Update is called once per frame
	void Update () {

		// The interval loses 1 second per 50 seconds while it is at least 2; from 4 it drops under
		// 2 after about 100 seconds and then stays there.
		if (timeStep>=2) {
			timeStep -= Time.deltaTime/ 50;
		}

		
		// Counts down by frame time, spawns once the timer goes below 0, then restarts it from the
		// current timeStep.
		if(timer < 0){
			count++;
			timer = timeStep;
			
			 
			
			int n;
			// Spawns 1 to 4 draw n from 0 to 4: single, two or three lane. From the 5th, n = 5
			// adds the full path; from the 10th, n = 6 adds the special single lane; from the
			// 15th, 7 adds that branch too and 8 or 9 the two-lane combos.
			if(count>=15)
			{
				n = Random.Range(0,10);
			}
			else  if(count>=10)
			{
				n = Random.Range(0,7);
			}
			else  if(count>=5)
			{
				n = Random.Range(0,6);
			}
			else 
			{
				n = Random.Range(0,5);
			}
			
			if(n<=1)                                                    // single lane
			{
				int m = Random.Range(0,2);
				if(m == 0)
				{
					// Integer Random.Range excludes its upper bound, so this picks indices 0 to 6.
					GameObject obstacle= randomallobstacles[Random.Range(0,7)];
					int randomNum1 = Random.Range(0,singleLaneObstaclePos.Length);
					
					Instantiate(obstacle, new Vector3(singleLaneObstaclePos[randomNum1].position.x,0,singleLaneObstaclePos[randomNum1].position.z + 500), obstacle.transform.rotation);   
				}
				else																		// single lane both the side
				{
					GameObject obstacle1= randomallobstacles[Random.Range(0,7)];
					GameObject obstacle2= randomallobstacles[Random.Range(0,7)];
					
					int randomNum = Random.Range(0,singleLaneObstaclePos.Length);
					int randomNum2;
					// Redraws until the second lane differs, so singleLaneObstaclePos needs two or
					// more entries for the loop to end.
					do {
						randomNum2 = Random.Range (0, singleLaneObstaclePos.Length);
					} while(randomNum == randomNum2);
					
					Instantiate(obstacle1, new Vector3(singleLaneObstaclePos[randomNum].position.x,0,singleLaneObstaclePos[randomNum].position.z + 500), obstacle1.transform.rotation);   
					
					Instantiate(obstacle2, new Vector3(singleLaneObstaclePos[randomNum2].position.x,0,singleLaneObstaclePos[randomNum2].position.z + 500), obstacle1.transform.rotation);   
				}
			}
			
				
			else if(n<=3)																// Two Lane
			{
				// Picks index 8 or 9.
				GameObject obstacle= randomallobstacles[Random.Range(8,10)];
				int randomNum1 = Random.Range(0,doubleLaneObstaclePos.Length);
				
				Instantiate(obstacle, new Vector3(doubleLaneObstaclePos[randomNum1].position.x,0,doubleLaneObstaclePos[randomNum1].position.z + 500), obstacle.transform.rotation);   
			}
			
			
			else if(n<=4)																// three Lane
			{
				// Always index 11, since the range holds one value.
				GameObject obstacle= randomallobstacles[Random.Range(11,12)];
				int randomNum1 = Random.Range(0,triLaneObstaclePos.Length);
				
				Instantiate(obstacle, new Vector3(triLaneObstaclePos[randomNum1].position.x,0,triLaneObstaclePos[randomNum1].position.z + 500), obstacle.transform.rotation);   
			}
			else if(n<=5)																// Full Path
			{
				// Picks index 13 or 14.
				GameObject obstacle= randomallobstacles[Random.Range(13,15)];
				int randomNum1 = Random.Range(0,fullPathObstaclePos.Length);
				
				Instantiate(obstacle, new Vector3(fullPathObstaclePos[randomNum1].position.x,0,fullPathObstaclePos[randomNum1].position.z + 500), obstacle.transform.rotation);   
			}
			else if(n<=7)
			{
				// m chooses a lone piece from indices 21 to 23, or pairs it with a piece from 0 to
				// 6 in a different single lane.
				int m = Random.Range(0,2);
				if(m == 0)
				{
					// single Lane With Single
					GameObject obstacle= randomallobstacles[Random.Range(21,24)];
					int randomNum1 = Random.Range(0,singleLaneObstaclePos.Length);
					
					Instantiate(obstacle, new Vector3(singleLaneObstaclePos[randomNum1].position.x,0,singleLaneObstaclePos[randomNum1].position.z + 500), obstacle.transform.rotation);
					
					
				}
				else
				{
					// single Lane With Combo	
					
					GameObject obstacle1= randomallobstacles[Random.Range(21,24)];
					GameObject obstacle2= randomallobstacles[Random.Range(0,7)];
					
					int randomNum1 = Random.Range(0,singleLaneObstaclePos.Length);
					int randomNum2;
					
					do {
						 randomNum2 = Random.Range(0,singleLaneObstaclePos.Length);
						}while(randomNum1 == randomNum2);
					
					Instantiate(obstacle1, new Vector3(singleLaneObstaclePos[randomNum1].position.x,0,singleLaneObstaclePos[randomNum1].position.z + 500), obstacle1.transform.rotation);
					
					Instantiate(obstacle2, new Vector3(singleLaneObstaclePos[randomNum2].position.x,0,singleLaneObstaclePos[randomNum2].position.z + 500), obstacle1.transform.rotation);
					
					
				}
			}
			
			else if(n<=9)																// Two Lane Combo
			{
				// Picks an index from 16 to 19.
				GameObject obstacle= randomallobstacles[Random.Range(16,20)];
				int randomNum1 = Random.Range(0,doubleLaneObstaclePos.Length);
				
				Instantiate(obstacle, new Vector3(doubleLaneObstaclePos[randomNum1].position.x,0,doubleLaneObstaclePos[randomNum1].position.z + 500), obstacle.transform.rotation);   
			}
			
		}
		else{
			timer -= Time.deltaTime;
		}

	}
}
