using UnityEngine;

public class TranslateUpDown : MonoBehaviour {

	public float minY;
	public float maxY;

	// Update is called once per frame
	void Update () {
		float horizontalInput = Mathf.Clamp(transform.position.y + Input.GetAxis ("Vertical"), minY, maxY);
		transform.position = new Vector3(transform.position.x, horizontalInput, transform.position.z);
	}
}
