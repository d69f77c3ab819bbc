// Stands in for NGUI, the menu toolkit: the widgets, button, toggle, localization and tweens the game's
// scripts use, with the members they call. No drawing: widgets only hold what a screen would show.
using System.Reflection;
using UnityEngine;

/// Base of the drawn widgets: their tint, whose alpha fades them.
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
	/// 0 (empty) to 1 (full).
	public float value;
}

/// One entry of a button's click list, wired by the view: calls the method named `method` on the
/// `target` component, passing `argument` when the method takes a parameter.
public class EventDelegate
{
	public MonoBehaviour target;
	public string method;
	public GameObject argument;

	public void Execute()
	{
		MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { argument });
	}
}

/// Holds the sprite names of its states and runs its click list when the object gets OnClick.
public class UIButton : MonoBehaviour
{
	public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
	public EventDelegate[] onClick = new EventDelegate[0];

	void OnClick()
	{
		foreach (EventDelegate d in onClick)
			d.Execute();
	}
}

/// A check box: a click flips its value.
public class UIToggle : MonoBehaviour
{
	public bool value;

	void OnClick()
	{
		value = !value;
	}
}

/// The key of a label's text. There are no language tables, so the label keeps the text it was given.
public class UILocalize : MonoBehaviour
{
	public string key;
}

public static class Localization
{
	public static string language = "English";

	/// Selects the language; with no tables loaded, no text changes.
	public static void LoadAndSelect(string value)
	{
		language = value;
	}
}

/// Base of the tweens: while enabled, plays from `from` to `to` over `duration` seconds of game time,
/// once (then disables itself), in a loop, or back and forth.
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style;
	public float duration = 1f;
	float factor;

	void Update()
	{
		factor += Time.deltaTime / duration;
		if (style == Style.Once && factor >= 1f) {
			Sample(1f);
			factor = 0f;
			enabled = false;
			return;
		}
		factor %= style == Style.Loop ? 1f : 2f;
		Sample(factor > 1f ? 2f - factor : factor);
	}

	protected abstract void Sample(float t);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float t)
	{
		transform.localScale = Vector3.Lerp(from, to, t);
	}
}

/// Fades every widget on its object and below it.
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample(float t)
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
			w.alpha = Mathf.Lerp(from, to, t);
	}
}

/// Tints the widget on its object.
public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float t)
	{
		GetComponent<UIWidget>().color = Color.Lerp(from, to, t);
	}
}

// UIButtonActivate: a click on its object shows (or hides) the target object.
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;
	public bool state = true;

	void OnClick()
	{
		if (target != null) target.SetActive(state);
	}
}
