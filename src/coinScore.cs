using UnityEngine;

/// <summary>
/// Holds a per-coin point value for other scripts to read.
/// </summary>
public class coinScore : MonoBehaviour {

	/// <summary>
	/// Public so the editor can override it per coin; defaults to 1.
	/// </summary>
	public int score = 1;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
