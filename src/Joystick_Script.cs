using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pixel limits that the joystick's inset position is clamped to while it follows a finger.
/// </summary>
public class Boundary
{
    public Vector2 min = Vector2.zero;
    public Vector2 max = Vector2.zero;
}

[RequireComponent(typeof(GUITexture))]
public class Joystick_Script : MonoBehaviour
{
    /// <summary>
    /// Awake finds every joystick by this tag, so the tag must exist in the Tag Manager. Reset
    /// rethrows if it does not.
    /// </summary>
    private static string joysticksTag = "joystick";

    public bool touchPad;

    public Vector2 deadZone = Vector2.zero;

    public bool fadeGUI;

    private Rect touchZone;
    public bool normalize;

    private static float tapTimeDelta = 0.3f;
    public int tapCount = -1;
    private float tapTimeWindow;
    private Vector2 fingerDownPos;
    private float firstDeltaTime;

    private int lastFingerId = -1;
    public bool isFingerDown { get { return lastFingerId != -1; } }
    /// <summary>
    /// Setting this to the finger this joystick tracks releases it. A newly latched finger is
    /// pushed to all others, so only one joystick follows a finger.
    /// </summary>
    public int latchedFinger { set { if (lastFingerId == value) Restart(); } }

    private GUITexture gui;
    private Rect defaultRect;
    private Boundary guiBoundary = new Boundary();
    private Vector2 guiTouchOffset;
    private Vector2 guiCenter;

    /// <summary>
    /// Shared by all instances. The first Awake fills it, and later joysticks reuse it until one is
    /// destroyed (as a scene unloads); the next Awake then fills it again.
    /// </summary>
    private static List<Joystick_Script> joysticks;
    private static bool enumeratedJoysticks = false;

	public Vector2 position
	{
		get; private set;
	}

    private void Reset()
    {
		try
		{
		    gameObject.tag = joysticksTag;
		}
		catch (Exception)
		{
			Debug.LogError("The \"" + joysticksTag + "\" tag has not yet been defined in the Tag Manager.");
			throw;
		}
    }
#region Unity lifecycle

    private void Awake()
	{
		gui = GetComponent<GUITexture>();
		if (gui.texture == null)
		{
			Debug.LogError("Joystick object requires a valid texture!");
			gameObject.SetActive(false);
			return;
		}
		if (!enumeratedJoysticks)
		{
		    try
		    {
                var go_joysticks = GameObject.FindGameObjectsWithTag(joysticksTag);
		        joysticks = new List<Joystick_Script>(go_joysticks.Length);
                foreach (var go_joystick in go_joysticks)
                {
                    var joystick = go_joystick.GetComponent<Joystick_Script>();
                    if (joystick == null)
                    {
                        // Any tagged object without this component aborts the whole collection,
                        // and enumeratedJoysticks stays false.
                        throw new NullReferenceException("Joystick gameObject found without a suitable Joystick component.");
                    }
                    joysticks.Add(joystick);
                }
                enumeratedJoysticks = true;
		    }
		    catch (Exception ex)
		    {
		        Debug.LogError("Error collecting Joystick objects: " + ex.Message);
				throw;
			}
		}

		// Store the default rect for the gui, so we can snap back to it

		defaultRect = gui.pixelInset;

        // The transform position is read as a screen fraction and folded into the inset in pixels.
        // For example, x 0.1 on a 1280-wide screen adds 128 px. The transform is then zeroed so it
        // is not applied twice.
        defaultRect.x += transform.position.x*Screen.width;
        defaultRect.y += transform.position.y*Screen.height;

        transform.position = new Vector3(0,0,transform.position.z);

		if (touchPad)
		{
			// If it's a touchpad, calculate a rect for the touch area
			touchZone = defaultRect;
		}
		else
		{
			// The stick can move half its own size either side of rest. A 100 px wide texture at x
			// 300 ranges from 250 to 350.
			guiTouchOffset.x = defaultRect.width*0.5f; // Calculate the center, as this is called anchored
			guiTouchOffset.y = defaultRect.height*0.5f;
			
			// Calculate the movement area for the joystick
			// Will be constrained to this rectangle when tracking the finger
			
			guiCenter.x = defaultRect.x + guiTouchOffset.x; // Store the center
			guiCenter.y = defaultRect.y + guiTouchOffset.y;
			
			guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
			guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
			guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
			guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
		}
	}

    private void OnDestroy()
    {
        enumeratedJoysticks = false;
    }

    public void Enable()
    {
        enabled = true;
    }

    public void Disable()
    {
        enabled = false;
    }

	/// <summary>
	/// Restart this joystick. This means it reset to default position, and stop tracking any finger
	/// </summary>
	public void Restart()
	{
		gui.pixelInset = defaultRect;
		lastFingerId = -1;
		position = Vector2.zero;
		fingerDownPos = Vector2.zero;
		
        if (touchPad && fadeGUI)
        {
        	// An idle faded touchpad shows at alpha 0.025. A touched one shows at 0.15.
        	gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.025f);
        }
	}

    private void Update()
    {
        var touchCount = Input.touchCount;

        // Adjust the tap time window while it still available
        if (tapTimeWindow > 0)
            tapTimeWindow -= Time.deltaTime;
        else
            tapCount = 0;

		// With no touches the finger is released, and the stick snaps back every frame.
		if (touchCount == 0)
		{
			Restart();
		}
		else
		{
			for(var i = 0; i < touchCount; ++i)
			{
				var touch = Input.GetTouch(i);
                // Offsets the touch by half the texture, so the inset's centre sits under the
                // finger.
                var point = touch.position - guiTouchOffset;

                bool hitThis = false;

                if (touchPad && touchZone.Contains(touch.position))
                {
                    hitThis = true;
                }
                else if (gui.HitTest(touch.position))
                {
                    hitThis = true;
                }

				// Latch the finger if this is a new touch
                if (hitThis && (lastFingerId == -1 || lastFingerId != touch.fingerId))
				{
					if(touchPad)
					{
						if (fadeGUI) gui.color = new Color(gui.color.r, gui.color.g, gui.color.b, 0.15f);
						
						lastFingerId = touch.fingerId;
						fingerDownPos = touch.position;
					}
					// Set for both kinds. The touchpad branch also records the touch-down point
					// for relative movement.
					lastFingerId = touch.fingerId;
					// Accumulate taps if it is within the time window
					if (tapTimeWindow > 0)
						tapCount++;
					else
					{
						tapCount = 1;
						tapTimeWindow = tapTimeDelta;
					}

					foreach (var joystick in joysticks)
					{
                        // don't worry if it's this
					    if (joystick == this) continue;

					    // Makes any other joystick drop this finger if it had latched it.
					    joystick.latchedFinger = touch.fingerId;
					}
				}

				// Only the latched finger drives this joystick. Other touches are skipped after
				// the latch check.
				if (lastFingerId != touch.fingerId) {
					continue;
				} else {
					// Keeps the larger of the platform's tap count and the locally counted one.
					if (touch.tapCount > tapCount) {
						tapCount = touch.tapCount;
					}
				}

				if(touchPad)
				{
					// Displacement from the touch-down point over half the zone, clamped to [-1,
					// 1]. In a 200 px wide zone, a 50 px drag gives 0.5.
					var dx = (touch.position.x - fingerDownPos.x)/(touchZone.width/2f);
					var dy = (touch.position.y - fingerDownPos.y)/(touchZone.height/2f);
					position = new Vector2(Mathf.Clamp(dx, -1, 1), Mathf.Clamp(dy, -1, 1));
				}
				else
				{
					gui.pixelInset = new Rect(Mathf.Clamp(point.x, guiBoundary.min.x, guiBoundary.max.x), Mathf.Clamp(point.y, guiBoundary.min.y, guiBoundary.max.y), gui.pixelInset.width, gui.pixelInset.height);
				}

				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					Restart();
				}
			}
		}

		if (!touchPad)
		{
			// Offset from rest over half the size. Because of the boundary clamp this stays within
			// [-1, 1].
			position = new Vector2((gui.pixelInset.x + guiTouchOffset.x - guiCenter.x)/guiTouchOffset.x, (gui.pixelInset.y + guiTouchOffset.y - guiCenter.y)/guiTouchOffset.y);
		}

		float absoluteX = Mathf.Abs(position.x);
		float absoluteY = Mathf.Abs(position.y);

		// With normalize, output restarts at 0 at the dead-zone edge. With dead zone 0.2, input
		// 0.6 gives 0.4/0.8 = 0.5. Keep dead zones below 1.
		if (absoluteX < deadZone.x)
		{
			// Report the joystick as being at the center if it is within the dead zone
			position = new Vector2(0, position.y);
		}
		else if (normalize)
		{
			// Rescale the output after taking the dead zone into account
			position = new Vector2(Mathf.Sign(position.x) * (absoluteX - deadZone.x) / (1 - deadZone.x), position.y);
		}

		if (absoluteY < deadZone.y)
		{
			// Report the joystick as being at the center if it is within the dead zone
			position = new Vector2(position.x, 0);
		}
		else if (normalize)
		{
			// Rescale the output after taking the dead zone into account
			position = new Vector2(position.x, Mathf.Sign(position.y) * (absoluteY - deadZone.y) / (1 - deadZone.y));
		}
    }
#endregion
}
