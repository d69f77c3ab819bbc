// Stands in for NGUI's UIButtonActivate: a click on its object shows (or hides) the target object.
// The versus menu's "+" button opens its inactive team upgrade panel with it.
using UnityEngine;

public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick()
	{
		if (target != null) target.SetActive(state);
	}
}
