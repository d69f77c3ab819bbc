using UnityEngine;

public class AdCamera : MonoBehaviour
{
	public SimpleTouchPad touchPad;
	public GameObject target;
	public float rotationSpeed = 10;
	private float currentTranslation;
	public float speed = 10;
	private Vector3 point;

	void Start ()
	{
		point = target.transform.position;
		transform.LookAt (point);
	}

	void FixedUpdate ()
	{
		Vector2 direction = touchPad.GetDirection ();
		float translation = direction.y * speed;
		// Rotates a fixed 5 degrees about world up only when the input value changes to a
		// non-zero one, so a steadily held input turns once and a release does not turn.
		if (currentTranslation != translation) {
			currentTranslation = translation;
			if (translation != 0) transform.RotateAround (point, new Vector3 (0.0f, 1.0f, 0.0f), (direction.y < 0 ? -1 :1) * 5);
		}	
	}
}
