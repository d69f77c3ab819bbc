using UnityEngine;

/// <summary>
/// This script should be placed on a camera that is a part of a split-screen effect.
/// Make sure that the camera's Rect (on the Camera) is left at default (0,0,1,1).
/// Then assign another camera and 2 transform positions to define the area on the screen this camera renders.
/// The specified camera must not be a child of this camera for things to work properly.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Source camera renders the scene that's then displayed in a subset of the screen by this game object's camera.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Object marking the top-left corner of the viewport.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Object marking the bottom-right corner of the viewport.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Orthographic size when the camera takes up the entire screen.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();

		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			// Has the game object been activated?
            if (topLeft.gameObject.activeInHierarchy)
            {
                // Both corners are projected through sourceCamera each frame, so the viewport
                // follows the markers as they move. Start falls back to Camera.main when no source
                // camera is assigned.
                Vector3 pos0 = sourceCamera.WorldToScreenPoint(topLeft.position);
                Vector3 pos1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

                // Screen y grows upward, so bottomRight gives the bottom edge. Example: on a
                // 1000x500 screen with the corners at (100,400) and (600,150), the rect is x 0.1,
                // y 0.3, w 0.5, h 0.5.
                Rect rect = new Rect(pos0.x / Screen.width, pos1.y / Screen.height,
                    (pos1.x - pos0.x) / Screen.width, (pos0.y - pos1.y) / Screen.height);
                // The orthographic size scales with the share of screen height, so content keeps
                // its on-screen scale. For example, fullSize 1 with a height of 0.5 gives 0.5.
                float size = fullSize * rect.height;

                // Assign only on change.
                if (rect != mCam.rect)
                    mCam.rect = rect;
                if (mCam.orthographicSize != size)
                    mCam.orthographicSize = size;

                mCam.enabled = true;
            }
            else
            {
                // The camera stays off while the top-left marker is inactive. If either marker is
                // unassigned, the camera is left as it is.
                mCam.enabled = false;
            }
		}
	}
}
