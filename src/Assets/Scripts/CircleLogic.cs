/*
 * Spawns a row of circles from the first child, then each frame slides every child left by speed.
 * It reports a loss once no child is more than 5 units ahead of the player on x, and it reports a
 * win through the recording manager once no children remain.
 */
using UnityEngine;

public class CircleLogic : MonoBehaviour {

	Transform playerTrans;
	public float circleCount = 8f;
	public float speed = 0.1f;
	public float spacing = 3.0f;

	public float minY = -9;
	public float maxY = 9;

	// Use this for initialization
	void Start () {

		GameObject circlePrefab = this.transform.GetChild(0).gameObject;

		for (int i = 0; i < circleCount; i++) {
			// With spacing 3 and 8 circles, the copies sit at x offsets 0, 3, …, 21 from the
			// template, each at a random height between minY and maxY.
			Vector3 position = circlePrefab.transform.position + new Vector3(i * spacing, Random.Range(minY, maxY));
			GameObject circle = Instantiate(circlePrefab, position, Quaternion.identity) as GameObject;
			circle.transform.parent = circlePrefab.transform.parent;
		}

		// The template itself then moves to offset circleCount * spacing (24 in that case), so it
		// becomes the last circle in the row.
		circlePrefab.transform.position += new Vector3(circleCount * spacing, Random.Range (minY, maxY));

		playerTrans = this.transform.root.FindChild("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < this.transform.childCount; i++) {
			Transform t = this.transform.GetChild(i);

			t.transform.position -= new Vector3(speed, 0);
		}

		if (this.transform.childCount > 0) {
			
			bool belowPlayer = true;
			for (int i = 0; i < this.transform.childCount; i++) {
				Transform t = this.transform.GetChild(i);
				
				if (t.transform.position.x > playerTrans.position.x - 5f) {
					belowPlayer = false;
					break;
				}
			}
			
			if (belowPlayer) {
				GameLogic.DO.lose();
			}
		} else {
			ManageRecording.goWin();
		}
	}
}
