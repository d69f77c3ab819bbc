/*
 * Moves the main camera each frame from the ball, its owner and a static CameraState.
 * updateCameraStates turns the state into an offset and near clip plane, and writes the offset
 * into two sliders as fractions of 100. Update reads the sliders back every frame, so the sliders
 * are the live source of the x and y offsets. NORMAL, ABOVE, FAR and LOW_CAMERA follow the ball or
 * its owner with smoothing. BEHIND places the camera behind the ball or owner, aimed at a ring,
 * depending on the shooting, scoring and passing flags and the throw-in state.
 */
using UnityEngine;

public class Camera_Game : MonoBehaviour
{
	
	/// <summary>
	/// Static, so it is shared by every instance. After changing it, call updateCameraStates so
	/// that the offset, clip plane and sliders follow.
	/// </summary>
	public static CameraState state;
	public enum CameraState
	{
		ABOVE,
		NORMAL,
		FAR,
		BEHIND,
		LOW_CAMERA
	}

	public UISlider camX;
	public UISlider camY;
	
	public InGameState inGame;
	public bool isShooting = true;
	public bool isPassing;
	public bool isScored;
	private Transform mainCam;
	private Transform ball;		// reference to the ball.
	private Transform ballOwner;
	private Camera thisCamera;
	private GameObject playerRing, opponentRing;
	
	
	private Vector3 target;
	public Vector3 targetOffsetPos;
	
	Vector3 oldPos, oldTarget;
	public Sphere sphere;
	
	/// <summary>
	/// Used as a per-frame Slerp fraction, not as seconds.
	/// </summary>
	float smoothTime = .1f;

	void Start ()
	{
		mainCam = transform;
		thisCamera = gameObject.GetComponent<Camera> ();
		ball = sphere.transform;
		// The owner may be null at start; Update refreshes ballOwner whenever an owner exists.
		if (sphere.owner != null) {
			ballOwner = sphere.owner.transform;
		}
		target = ball.position;
		state = CameraState.NORMAL;
		updateCameraStates ();
	}
	
	public void updateCameraStates ()
	{
		switch (state) {
		case CameraState.ABOVE:
			targetOffsetPos = new Vector3 (0f, 30, 0);
			break;
		case CameraState.NORMAL:
			targetOffsetPos = new Vector3 (-18f, 17, 0);
			thisCamera.nearClipPlane = 0.3f;
			break;
		case CameraState.LOW_CAMERA:
			targetOffsetPos = new Vector3 (-18f, 14, 0);
			thisCamera.nearClipPlane = .3f;
			break;
		case CameraState.FAR:
			targetOffsetPos = new Vector3 (-40f, 20, 0);
			break;
		case CameraState.BEHIND:
			targetOffsetPos = new Vector3 (0f, 6f, 20f);
			thisCamera.nearClipPlane = 8f;
			break;
		}
		
		// Stores absolute offsets as fractions of 100. For example, NORMAL's (-18, 17) becomes
		// 0.18 and 0.17, and Update turns them back into -18 and 17.
		camX.value = Mathf.Abs (targetOffsetPos.x) / 100;
		camY.value = Mathf.Abs (targetOffsetPos.y) / 100;
	}
	
	void Update ()
	{
		// x is always made negative and y positive from the slider fractions; z keeps the preset
		// value, such as 20 for BEHIND.
		targetOffsetPos.x = -camX.value * 100;
		targetOffsetPos.y = camY.value * 100;

		if (sphere.owner != null) {
			ballOwner = sphere.owner.transform;
		}
		
		// Captured before any movement, so the final Lerp smooths from where the camera started
		// this frame.
		oldPos = mainCam.position;
		Vector3 pos = Vector3.zero;
		if (state == CameraState.NORMAL || state == CameraState.ABOVE || state == CameraState.FAR) {
			if (!sphere.owner) {
				// Uses the previous frame's target before re-aiming at the ball, so the position
				// trails by one frame.
				pos = new Vector3 (target.x + targetOffsetPos.x, 
					target.y + targetOffsetPos.y, 
					target.z + targetOffsetPos.z);
				target = ball.position;
			} else {
				raycastCamera ();
				pos = new Vector3 (ballOwner.position.x + targetOffsetPos.x, 
					ballOwner.position.y + targetOffsetPos.y, 
					ballOwner.position.z + targetOffsetPos.z);
				target = ballOwner.position;
			}
		} 
		else if (state == CameraState.LOW_CAMERA) {
			if (!sphere.owner) {
				// Without an owner, the height is fixed at 2 above the target and the y offset is
				// ignored.
				pos = new Vector3 (target.x + targetOffsetPos.x, 
					target.y + 2, 
					target.z + targetOffsetPos.z);
				target = ball.position;
			} else {
				// With an owner, half the y offset is used and no z offset; for example, y 14
				// gives a camera 7 above the owner.
				pos = new Vector3 (ballOwner.position.x + targetOffsetPos.x, 
					ballOwner.position.y + targetOffsetPos.y / 2, 
					ballOwner.position.z);
				target = ballOwner.position;
			}
		} else if (state == CameraState.BEHIND && Time.timeScale != 0) {
			if (!sphere.owner) {
				if (inGame.lastTouched == null) {
					pos = new Vector3 (target.x - 15, 
						target.y + 5, 
						target.z);
					target = ball.position;
					thisCamera.nearClipPlane = .3f;
					Vector3 temp = Vector3.Lerp (oldTarget, target, 0.04f);
					mainCam.position = Vector3.Lerp (oldPos, pos, 0.04f);
					mainCam.LookAt (temp);
					oldTarget = temp;
				} else if (isShooting) {
					target = new Vector3 (ball.position.x, mainCam.position.y, ball.position.z);
					// Places the camera targetOffsetPos.z + 5 units back along its own facing from
					// the ball, 1 up; with the BEHIND preset that is 25 units. The rotation is
					// left unchanged.
					mainCam.position = (mainCam.rotation * Vector3.back * (targetOffsetPos.z+5)) + ball.position + Vector3.up;
				} else if (isScored) {
					thisCamera.nearClipPlane = 0.3f;
					Transform ring;
					// Looks toward the ring that the last toucher's side attacks. Each frame the
					// camera drifts 0.2 units along z, away from that ring's side of the origin.
					if (inGame.lastTouched.tag == "PlayerTeam") {
						ring = GameObject.FindGameObjectWithTag ("OponentRing").transform;
					} else {
						ring = GameObject.FindGameObjectWithTag ("PlayerRing").transform;
					}
					target = ring.position;
					Vector3 temp = Vector3.Lerp (oldTarget, target, 0.05f);
					mainCam.LookAt (temp);
					oldTarget = temp;
					if (ring.position.z < 0) {
						pos = new Vector3 (mainCam.position.x, 
							mainCam.position.y, 
							mainCam.position.z + 2f);
						mainCam.position = Vector3.Lerp (mainCam.position, pos, 0.1f);
					} else {
						pos = new Vector3 (mainCam.position.x, 
							mainCam.position.y, 
							mainCam.position.z - 2f);
						mainCam.position = Vector3.Lerp (mainCam.position, pos, 0.1f);
					}
				} else if (isPassing && inGame.state != InGameState.GameState.THROW_IN_DOING) {
					thisCamera.nearClipPlane = .3f;
					target = new Vector3 (ball.position.x, mainCam.position.y, ball.position.z);
					mainCam.position = (mainCam.rotation * Vector3.back * targetOffsetPos.z) + ball.position + Vector3.up * 3f;
				}
			} else {
				// A near clip of 8 stops rendering anything closer than 8 units to the camera.
				thisCamera.nearClipPlane = 8f;
				if (inGame.state != InGameState.GameState.THROW_IN_CHASING) {
					Transform ring;
					if (sphere.owner.tag == "PlayerTeam") {
						ring = GameObject.FindGameObjectWithTag ("OponentRing").transform;
					} else {
						ring = GameObject.FindGameObjectWithTag ("PlayerRing").transform;
					}
					// Aims 3 units below the ring the owner's side attacks.
					target = new Vector3 (ring.position.x, ring.position.y - 3, ring.position.z);
					mainCam.position = (mainCam.rotation * Vector3.back * targetOffsetPos.z) + ballOwner.position + Vector3.up * 3f;
					Vector3 temp = Vector3.Lerp (oldTarget, target, 0.05f);
					mainCam.LookAt (temp);
					oldTarget = temp;
				} else {
					// While chasing a throw-in, the camera turns toward the owner's facing by
					// smoothTime per frame and sits behind the owner, 4 units up.
					mainCam.rotation = Quaternion.Slerp (mainCam.rotation, ballOwner.rotation, smoothTime);
					oldTarget = ballOwner.position;
					raycastCamera ();
					mainCam.position = (mainCam.rotation * Vector3.back * (targetOffsetPos.z-1)) + ballOwner.position + Vector3.up * 4f;
				}
			}
		} 
		
		// Each frame the camera moves 5% and the look point 4% of the remaining distance toward
		// their goals, so smoothing speed depends on frame rate.
		if (state != CameraState.BEHIND) {
			Vector3 temp = Vector3.Lerp (oldTarget, target, 0.04f);
			mainCam.position = Vector3.Lerp (oldPos, pos, 0.05f);
			mainCam.LookAt (temp);
			oldTarget = temp;
		}
	}
	
	/// <summary>
	/// Casts a ray from the ball toward the camera and switches the shader of every renderer it
	/// hits to Transparent/Diffuse.
	/// </summary>
	void raycastCamera ()
	{
		Vector3 ballPosition = Vector3.zero;
		
		
		Sphere sphere = (Sphere)FindObjectOfType (typeof(Sphere));
		
		if (sphere) {
			ballPosition = sphere.transform.position;
		}
		
		
		// The ray's 2000 length also reaches past the camera, so objects behind it are changed
		// too.
		Vector3 lookVector = this.GetComponent<Camera> ().transform.position - ballPosition;
		
		var hits = Physics.RaycastAll (ballPosition, lookVector.normalized, 2000);
		if (hits != null) {
			foreach (RaycastHit hit in hits) {
				if (hit.collider.GetComponent<Renderer> () != null) {
					Renderer r = hit.collider.GetComponent<Renderer> ();
					// Reading r.material gives the renderer its own material instance, so other
					// renderers sharing the material keep their shader.
					r.material.shader = Shader.Find ("Transparent/Diffuse");
					Color temp = r.material.color;
					r.material.color = temp;
				}
			}
		}
	}
}
