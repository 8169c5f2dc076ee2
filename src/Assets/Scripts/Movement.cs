/*
 * Moves the ball from the keyboard: an upward force when W or Space is pressed while grounded,
 * plus a horizontal force every frame.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	public float power = 25.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = new Ray(transform.position, new Vector3(0, -1, 0));

		if (Input.GetKeyDown (KeyCode.W) || Input.GetKeyDown (KeyCode.Space)) {
			RaycastHit hit;
			// The body counts as grounded when a downward ray hits something within the sphere
			// radius plus 0.1 units.
			if (Physics.Raycast(ray, out hit, (this.collider as SphereCollider).radius + 0.1f)) {
				rigidbody.AddForce(new Vector3(0, 300, 0));
			}
		}
		float horizontalInput = Input.GetAxis ("Horizontal");
		rigidbody.AddForce(new Vector3(horizontalInput * power, 0, 0));
	}
}
