/*
 * Scrolls one material's texture offset by uvAnimationRate per second, applying it only while the
 * renderer is enabled.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour {
	public int materialIndex=0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() 
	{
		// The offset keeps growing even while hidden, so scrolling picks up where it should.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if(GetComponent<Renderer>().enabled)
		{
			GetComponent<Renderer>().materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
}
