/*
 * Destroys any 2D collider's object that enters this trigger while it is parented directly under
 * the root's Circles object.
 */
using UnityEngine;

public class EatCirclesTrigger : MonoBehaviour {

	Transform circlesHolder;

	// Use this for initialization
	void Start () {
		circlesHolder = this.transform.root.FindChild("Circles");
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.transform.parent == circlesHolder) {
			Destroy(other.gameObject);
		}
	}
}
