using UnityEngine;

public class ManageRecording : MonoBehaviour {

	/// <summary>
	/// Static, so goWin can hand this same recorder to GameLogic.
	/// </summary>
	static IRecord recorder = new Recorder();

	// Use this for initialization
	void Start () {
		recorder.Initialize();
	}

	public static void goWin() {
		GameLogic.DO.win(recorder);
	}
	
	// Update is called once per frame
	void Update () {
		recorder.update();
	}
}
