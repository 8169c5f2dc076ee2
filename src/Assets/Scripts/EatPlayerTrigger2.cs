/*
 * Captures a body entering this trigger only if it is myTarget and the sibling Player's controller
 * still holds it. The capture snaps the body to the trigger's pose, strips its rigidbody and
 * releases it from the controller.
 */
using UnityEngine;

public class EatPlayerTrigger2 : MonoBehaviour {

	private Controller controller;
	private bool full = false;
	public Transform myTarget;

	// Use this for initialization
	void Start () {
		Transform parent = this.transform.parent;
		Transform controllerObject = parent.FindChild("Player");
		this.controller = controllerObject.GetComponent<Controller>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if (full) {
			return;
		}
		Transform byeBye = other.transform;
		// Any other controlled body passes through, and the trigger stays empty for myTarget.
		if (controller.isControlling(byeBye) && byeBye == myTarget) {
			byeBye.position = this.transform.position;
			byeBye.rotation = this.transform.rotation;
			Destroy(byeBye.rigidbody);
			controller.remove(byeBye);
			full = true;
		}
	}
}
