/*
 * Base for components that hold a set of controllable transforms and can release one of them.
 */
using UnityEngine;

public abstract class Controller : MonoBehaviour {
	public abstract bool isControlling(Transform guy);
	public abstract void remove(Transform guy);
}
