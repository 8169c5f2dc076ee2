/*
 * Moves this object vertically by the Vertical axis each frame, clamped to minY..maxY; the step is
 * not scaled by frame time.
 */
using UnityEngine;

public class TranslateUpDown : MonoBehaviour {

	public float minY;
	public float maxY;

	// Update is called once per frame
	void Update () {
		float newY = Mathf.Clamp(transform.position.y + Input.GetAxis ("Vertical"), minY, maxY);
		transform.position = new Vector3(transform.position.x, newY, transform.position.z);
	}
}
