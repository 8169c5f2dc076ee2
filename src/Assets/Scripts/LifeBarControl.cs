/*
 * Shows remaining lives by deactivating icons, and shows or hides the bar through this object's
 * camera.
 */
using UnityEngine;

public class LifeBarControl : MonoBehaviour {

	public GameObject[] lives;

	public void reset() {
		foreach (GameObject life in lives) {
			life.SetActive(true);
		}
	}

	public void show() {
		this.camera.enabled = true;
	}

	public void hide() {
		this.camera.enabled = false;
	}

	public void setLife(int amount) {
		// With 3 icons and amount 1, icons 0 and 1 are hidden; only reset turns them back on.
		for (int i = 0; i < lives.Length - amount; i ++) {
			lives[i].SetActive(false);
		}
	}
}
