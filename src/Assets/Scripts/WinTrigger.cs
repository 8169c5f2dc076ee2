/*
 * Records input through its own Recorder and reports a win with that record 0.75 s after the
 * target enters the trigger. If the target falls below y -25, it is destroyed and a loss is
 * reported.
 */
using UnityEngine;
using System.Collections;

public class WinTrigger : MonoBehaviour {

	public GameObject target;
	IRecord record;

	// Use this for initialization
	void Start () {
		record = new Recorder();
		record.Initialize();
	}

	void OnTriggerEnter(Collider other) {
		if (target == other.gameObject) {
			StartCoroutine(delayWin());
		}
	}

	IEnumerator delayWin() {
		yield return new WaitForSeconds(0.75f);
		GameLogic.DO.win(record);
	}
	
	// Update is called once per frame
	void Update () {
		record.update();

		if (target.transform.position.y < -25f) {
			
			Destroy(target);
			target = null;
			
			GameLogic.DO.lose();
		}
	}
}
