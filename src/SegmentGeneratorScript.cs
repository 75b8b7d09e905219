/*
 * Builds an endless track by placing a random segment prefab at the end point of the piece placed
 * last. Segment triggers call DrawSegment, so the track grows as the player advances.
 */
using UnityEngine;
using UnityEngine.UI;
public class SegmentGeneratorScript : MonoBehaviour
{
    private static SegmentGeneratorScript instance;
    public GameObject[] segmentArray;
    public GameObject leafGameObject;

    public static SegmentGeneratorScript Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {

        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }


    public void DrawSegment()
    {
        // The new instance becomes leafGameObject, so the next call chains from its end; every
        // prefab needs a Segment with end set.
        leafGameObject = Instantiate(segmentArray[Random.Range(0, segmentArray.Length)], leafGameObject.GetComponent<Segment>().end.transform.position, Quaternion.identity);

    }


    // Update is called once per frame
    public void Update()
    {
  
    }


}
