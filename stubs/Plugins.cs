// Stands in for the smaller plug-ins and Unity modules the scripts name: the level-map plug-in
// (Assets.Plugins.SmartLevelsMap.Scripts, with its event arguments in Commons), the Chartboost types,
// SimpleTouchPad, uGUI's Button and RawImage (UnityEngine.UI), Unity Analytics, and the namespaces
// UnityEngine.Advertisements and UnityEngine.SceneManagement, which the scripts import but do not call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Commons
{
	public class LevelReachedEventArgs : EventArgs
	{
		public int Number { get; private set; }

		public LevelReachedEventArgs(int number)
		{
			Number = number;
		}
	}
}

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	using Commons;

	/// The level map of a screen. Its levels are MapLevel objects; a tap on an open level (up to one past
	/// the last completed level) raises LevelSelected and then, unless confirmation is enabled, LevelReached.
	/// With confirmation enabled the tap only selects: this map has no confirmation window.
	public class LevelsMap : MonoBehaviour
	{
		public static event EventHandler<LevelReachedEventArgs> LevelSelected;
		public static event EventHandler<LevelReachedEventArgs> LevelReached;

		public bool IsConfirmationEnabled;
		static LevelsMap instance;

		void Awake()
		{
			instance = this;
		}

		public static bool GetIsConfirmationEnabled()
		{
			return instance != null && instance.IsConfirmationEnabled;
		}

		/// Keeps the highest completed level in PlayerPrefs; stars are not shown, so they are not kept.
		public static void CompleteLevel(int number, int starsCount)
		{
			if (number > PlayerPrefs.GetInt("LevelsMap.LastCompleted"))
				PlayerPrefs.SetInt("LevelsMap.LastCompleted", number);
		}

		internal void Tap(int number)
		{
			if (number > PlayerPrefs.GetInt("LevelsMap.LastCompleted") + 1)
				return;
			LevelReachedEventArgs e = new LevelReachedEventArgs(number);
			if (LevelSelected != null)
				LevelSelected(this, e);
			if (!IsConfirmationEnabled && LevelReached != null)
				LevelReached(this, e);
		}
	}

	/// One level on the map (it needs a BoxCollider to be tapped).
	public class MapLevel : MonoBehaviour
	{
		public int Number;

		void OnClick()
		{
			GetComponentInParent<LevelsMap>().Tap(Number);
		}
	}
}

namespace ChartboostSDK
{
	// Only named as parameter types of ChartboostExample's callbacks, which nothing raises.
	public class CBLocation { }
	public enum CBImpressionError { }
	public enum CBClickError { }
}

/// A drag area: the direction from where the finger went down to where it is now, zero without a finger.
public class SimpleTouchPad : MonoBehaviour
{
	Vector2 origin, direction;

	void Update()
	{
		if (Input.touchCount == 0) {
			direction = Vector2.zero;
			return;
		}
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
			origin = touch.position;
		direction = (touch.position - origin).normalized;
	}

	public Vector2 GetDirection()
	{
		return direction;
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// The listeners set in the Inspector: target objects and method names, index by index.
		public class ButtonClickedEvent
		{
			public Object[] targets = new Object[0];
			public string[] methodNames = new string[0];

			public int GetPersistentEventCount() { return targets.Length; }
			public Object GetPersistentTarget(int index) { return targets[index]; }
			public string GetPersistentMethodName(int index) { return methodNames[index]; }
		}
	}

	public class RawImage : MonoBehaviour
	{
		public Texture texture;
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		/// No service: the event is logged.
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, object> p in eventData)
				pairs.Add(p.Key + "=" + p.Value);
			Debug.Log("[analytics] " + customEventName + " " + string.Join(" ", pairs));
		}
	}
}

namespace UnityEngine.Advertisements
{
	class Placeholder { }
}

namespace UnityEngine.SceneManagement
{
	class Placeholder { }
}
