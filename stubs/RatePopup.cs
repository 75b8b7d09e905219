// Stand-in for the store's rate-this-game prompt: it only holds the count that the game raises.
using UnityEngine;

public class RatePopup : MonoBehaviour {
	public int showPopupNum;
}
