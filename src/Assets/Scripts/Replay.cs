/*
 * Drives a body from the key states in Recorder instead of live input, with the same jump and push
 * forces as live movement.
 */
using UnityEngine;

public class Replay : MonoBehaviour {

	public float power = 25.0f;
	private bool wHeld, spaceHeld;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = new Ray(transform.position, new Vector3(0, -1, 0));

		// A jump fires only on the frame a recorded key turns down; wHeld and spaceHeld keep last
		// frame's state.
		if ((Recorder.WDown && !wHeld) || (Recorder.SpaceDown && !spaceHeld)) {
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, (this.collider as SphereCollider).radius + 0.1f)) {
				rigidbody.AddForce(new Vector3(0, 300, 0));
			}
		}
		wHeld = Recorder.WDown;
		spaceHeld = Recorder.SpaceDown;

		// D and A together cancel out to 0.
		float horizontalInput = 0;
		if (Recorder.DDown) {
			horizontalInput++;
		}
		if (Recorder.ADown) {
			horizontalInput--;
		}

		rigidbody.AddForce(new Vector3(horizontalInput * power, 0, 0));
	}
}
