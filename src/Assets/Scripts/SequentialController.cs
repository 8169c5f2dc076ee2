/*
 * Steers one transform at a time from a list: horizontal input pushes the current controllee. When
 * the controllee is removed, the first remaining option takes over.
 */
using UnityEngine;
using System.Collections.Generic;

public class SequentialController : Controller {

	public float power = 25.0f;
	public Transform controllee;
	public List<Transform> options = new List<Transform>();

	// Use this for initialization
	void Start () {
		if (options.Count > 0) {
			controllee = options[0];
		}
	}

	public override bool isControlling(Transform guy) {
		return options.Contains(guy);
	}

	public override void remove(Transform guy) {
		options.Remove(guy);
		if (guy == controllee) {
			if (options.Count > 0) {
				controllee = options[0];
			} else {
				controllee = null;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (controllee) {
			float horizontalInput = Input.GetAxis ("Horizontal");
			controllee.rigidbody.AddForce(new Vector3(horizontalInput * power, 0, 0));

			// A fall below y -25 destroys the controllee and reports a loss. Control is cleared
			// without another option taking over, and the destroyed transform stays in options.
			if (controllee.transform.position.y < -25f) {

				Destroy(controllee.gameObject);
				controllee = null;

				GameLogic.DO.lose();
			}
		}
	}
}
