/*
 * Colors this object red while the mouse ray from theCam hits it, and restores the color saved in
 * Start otherwise.
 */
using UnityEngine;

public class hoverable : MonoBehaviour {

	public Camera theCam;
	public Color prevColor;

	void Start() {
		prevColor = this.renderer.material.color;
	}

	// Update is called once per frame
	void Update () {
		Ray ray = theCam.ScreenPointToRay(Input.mousePosition);
		RaycastHit[] hits = Physics.RaycastAll(ray);
		// Restoring happens only inside this loop, so a ray that hits nothing leaves the current
		// color, even red, unchanged.
		foreach(RaycastHit hit in hits)
		{
			if (hit.collider.gameObject == this.gameObject)
			{
				this.renderer.material.color = Color.red;
				break;
			} else {
				if (this.renderer.material.color != prevColor) {
					this.renderer.material.color = prevColor;
				}
			}
		}
	}
}
