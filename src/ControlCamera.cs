using UnityEngine;

public class ControlCamera : MonoBehaviour {




	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Moves forward 80 units per second along z during play. Pausing sets timeScale to 0,
		// which makes deltaTime 0 and stops the motion.
		if(GUIManager.GuiInstance.gamePanel.activeSelf)
		{
			gameObject.transform.position += new Vector3 (0, 0,  Time.deltaTime * 80);
		}
	}
}
