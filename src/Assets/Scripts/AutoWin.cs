using UnityEngine;

public class AutoWin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Counts the current scene as won as soon as this object starts.
		GameLogic.DO.win(null);
	}
}
