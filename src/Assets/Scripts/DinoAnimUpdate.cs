/*
 * Switches this child's sprite and animator between idle and walking by the parent rigidbody's
 * speed. It also turns the parent to face its horizontal motion through the sign of its x scale.
 */
using UnityEngine;

public class DinoAnimUpdate : MonoBehaviour {

	public Sprite idleDino;
	public Sprite walkingDino;
	public RuntimeAnimatorController idle;
	public RuntimeAnimatorController walk;

	SpriteRenderer spriteComponent;
	Animator spriteAnimatorComponent;
	Transform parentObjectTransform;

	// Use this for initialization
	void Start () {
		spriteComponent = GetComponent<SpriteRenderer> ();
		spriteAnimatorComponent = GetComponent<Animator> ();

		parentObjectTransform = this.gameObject.transform.parent.transform;

	}
	
	// Update is called once per frame
	void Update () {
		// idle dino
		if (parentObjectTransform.gameObject.rigidbody.velocity.magnitude < 0.2f) {

			// Sprite and animator are reassigned only on the frame the state changes, not on every
			// idle frame.
			if (spriteComponent.sprite != idleDino) {
				spriteComponent.sprite = idleDino;
				spriteAnimatorComponent.runtimeAnimatorController = idle;
			}
			
		// walking dino
		} else {
		
			// Speeds of 0.2 or more count as walking, including purely vertical motion.
			if (spriteComponent.sprite != walkingDino) {
				spriteAnimatorComponent.runtimeAnimatorController = walk;
				spriteComponent.sprite = walkingDino;
			}

			// Moving right forces the x scale positive, and moving left flips it negative only
			// when it is positive, so the sign never toggles each frame. When x velocity is
			// exactly 0, the scale is left as it is.
			if (parentObjectTransform.gameObject.rigidbody.velocity.x > 0) {
					parentObjectTransform.localScale = new Vector3(Mathf.Abs (parentObjectTransform.localScale.x), parentObjectTransform.localScale.y, parentObjectTransform.localScale.z);
			} else if (parentObjectTransform.gameObject.rigidbody.velocity.x < 0) {
					
					if (parentObjectTransform.localScale.x > 0) {
							parentObjectTransform.localScale = new Vector3(-1.0f * parentObjectTransform.localScale.x, parentObjectTransform.localScale.y, parentObjectTransform.localScale.z);

					}
			}

		}
	}
}
