/*
 * Marks a track piece that asks the generator for the next piece the first time the player enters
 * its trigger.
 */
using UnityEngine;
using UnityEngine.UI;
public class Segment : MonoBehaviour {
	
	public GameObject end;
	private bool onTrgr;
	// Use this for initialization
	void Start () {
	
	}
	
    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Player" && onTrgr==false)
        {
            onTrgr = true;
            SegmentGeneratorScript.Instance.DrawSegment();
        }
    }
}
