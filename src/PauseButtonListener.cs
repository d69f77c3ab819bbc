using UnityEngine;

/// <summary>
/// The HUD's pause button: opens the pause menu over the match. The menu stops time itself, and
/// each of its exits destroys it.
/// </summary>
public class PauseButtonListener : MonoBehaviour
{
	void OnClick()
	{
		Instantiate(Resources.Load("SubMenus/PauseMenu"));
	}
}
