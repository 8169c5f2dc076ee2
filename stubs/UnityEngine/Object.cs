// A stand-in for the Unity engine: its objects, the scene's hierarchy and the components the scripts use.
// Not Unity: a transform's position is its own, not moved with its parent, and nothing is drawn.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) {
			return (object)obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame, this stub destroys at once: the
		/// object tests false and a GameObject leaves the scene with its children before the next
		/// line runs.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) {
				gameObject.transform.parent = null;
				Gone(gameObject);
			} else if (obj is Component component) {
				component.gameObject.components.Remove(component);
			}
			obj.destroyed = true;
		}

		static void Gone(GameObject gameObject) {
			foreach (Transform child in gameObject.transform.children.ToArray()) {
				Gone(child.gameObject);
			}
			gameObject.destroyed = true;
			Engine.objects.Remove(gameObject);
			foreach (Component component in gameObject.components) {
				component.destroyed = true;
			}
		}

		/// <summary>
		/// Only a GameObject can be copied here, and only its own components: unlike Unity, which
		/// copies the whole hierarchy, child objects are not cloned.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name + "(Clone)");
			foreach (Component component in from.components.Where(c => !(c is Transform))) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script) {
					script.started = false;
				}
				copy.components.Add(clone);
			}
			copy.activeSelf = from.activeSelf;
			copy.transform.localScale = from.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody>(); }
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Unlike Unity, which calls OnEnable or OnDisable on the scripts, this stub only sets the
		/// flag.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}
		public Rigidbody rigidbody {
			get { return GetComponent<Rigidbody>(); }
		}
		public Collider collider {
			get { return GetComponent<Collider>(); }
		}
		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}
		public Camera camera {
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public Transform FindChild(string name) {
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		public void AddForce(Vector3 force) {
			velocity += force * Engine.frameTime;
		}
	}

	// A collider is the box of its transform's localScale around its position.
	public class Collider : Component {
		public bool isTrigger;

		internal virtual Vector3 extents {
			get { return transform.localScale * 0.5f; }
		}
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;

		internal override Vector3 extents {
			get { return new Vector3(radius, radius, radius); }
		}
	}

	// Here a Collider2D is a Collider whose box has no depth; it meets only other 2D colliders and no ray.
	public class Collider2D : Collider {
		internal override Vector3 extents {
			get { return new Vector3(transform.localScale.x / 2, transform.localScale.y / 2, float.PositiveInfinity); }
		}
	}

	// An orthographic camera looking along +z: screen point (x, y) is world (x, y) from the camera's position.
	public class Camera : Behaviour {
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position + new Vector3(position.x, position.y), new Vector3(0, 0, 1));
		}
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class RuntimeAnimatorController : Object {
	}

	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
	}
}
