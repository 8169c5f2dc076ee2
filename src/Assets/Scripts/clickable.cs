/*
 * Starts the game when the left mouse button is released over this object, hit by a ray from
 * theCam within 100 units.
 */
using UnityEngine;

public class clickable : MonoBehaviour {

	public Camera theCam;

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = theCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, 100f) && hit.collider.gameObject == this.gameObject)
			{
				GameLogic.DO.menuBeginButtonPressed();
			}
		}
	}
}
