// Stands in for Unity's bridge to Java on Android (UnityEngine.AndroidJavaObject, AndroidJavaClass,
// AndroidJavaProxy) and for the two Java classes the game calls through it: com.gamecontrol.GameManager
// (the host's ads, payment, exit and toast) and com.unity3d.player.UnityPlayer (the activity and its
// installed packages). Each Java class is a C# class in AndroidHost below whose members carry the Java
// names; a call finds its member by name and arguments. Each static call prints "[android] method args".
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// A Java object: its calls go to the members of the C# object that stands in for it.
	public class AndroidJavaObject : IDisposable
	{
		internal Type type;
		internal object target;

		internal AndroidJavaObject(Type type, object target)
		{
			this.type = type;
			this.target = target;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			return Invoke<T>(methodName, BindingFlags.InvokeMethod, args);
		}

		public T Get<T>(string fieldName)
		{
			return Invoke<T>(fieldName, BindingFlags.GetField, null);
		}

		/// Releases the Java reference; the stand-in holds none.
		public void Dispose() { }

		/// Java objects come back wrapped as AndroidJavaObject; numbers, booleans and strings as they are.
		internal T Invoke<T>(string name, BindingFlags kind, object[] args)
		{
			object value = type.InvokeMember(name, kind | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance, null, target, args);
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(value.GetType(), value);
			return (T)value;
		}
	}

	/// A Java class by its full name; only the classes in `classes` exist.
	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly Dictionary<string, Type> classes = new Dictionary<string, Type> {
			{ "com.gamecontrol.GameManager", typeof(AndroidHost.GameManager) },
			{ "com.unity3d.player.UnityPlayer", typeof(AndroidHost.UnityPlayer) },
		};

		public AndroidJavaClass(string className) : base(classes[className], null)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			CallStatic<object>(methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Console.WriteLine("[android] " + methodName + (args.Length == 0 ? "" : " " + string.Join(" ", args)));
			return Invoke<T>(methodName, BindingFlags.InvokeMethod, args);
		}

		public T GetStatic<T>(string fieldName)
		{
			return Invoke<T>(fieldName, BindingFlags.GetField, null);
		}
	}

	/// A C# object passed to Java as an implementation of the Java interface it names; the Java side
	/// calls its methods by name.
	public class AndroidJavaProxy
	{
		string javaInterface;

		public AndroidJavaProxy(string javaInterface)
		{
			this.javaInterface = javaInterface;
		}

		internal void Invoke(string methodName)
		{
			GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
		}

		public override string ToString()
		{
			return javaInterface;
		}
	}
}

namespace AndroidHost
{
	/// com.gamecontrol.GameManager: no ad is shown and nothing is sold; a call does nothing beyond its
	/// printed line, except checkNewDay and the video with a listener.
	class GameManager
	{
		static DateTime lastDay;

		/// True on the first call of each day.
		public static bool checkNewDay()
		{
			bool isNew = DateTime.Today != lastDay;
			lastDay = DateTime.Today;
			return isNew;
		}

		/// No video plays: it counts as watched to the end, so the listener hears so at once.
		public static void post_show_video(UnityEngine.AndroidJavaProxy listener, long delay_time)
		{
			listener.Invoke("ShowVideoComplete");
		}

		public static void post_show_video(int video_ad_type, long delay_time) { }
		public static void post_show_inter(int ad_type, long delay_time) { }
		public static void post_show_banner(int ad_type, long delay_time) { }
		public static void post_show_float_windows() { }
		public static void post_close_float_windows() { }
		public static void post_show_toast(string msg) { }
		public static void on_app_exit() { }

		/// Always unpaid: nothing is bought and the game is not called back.
		public static void do_pay(string product_key) { }
	}

	/// com.unity3d.player.UnityPlayer: holds the running activity.
	class UnityPlayer
	{
		public static Activity currentActivity = new Activity();
	}

	class Activity
	{
		public PackageManager getPackageManager()
		{
			return new PackageManager();
		}
	}

	/// The installed packages are the comma-separated ids in the variable GAME_ANDROID_PACKAGES (none if unset).
	class PackageManager
	{
		public JavaList getInstalledPackages(int flags)
		{
			JavaList list = new JavaList();
			foreach (string id in (Environment.GetEnvironmentVariable("GAME_ANDROID_PACKAGES") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
				list.Add(new PackageInfo { packageName = id.Trim() });
			return list;
		}
	}

	/// java.util.List as the callers use it.
	class JavaList : List<object>
	{
		public int size() { return Count; }
		public object get(int index) { return this[index]; }
	}

	class PackageInfo
	{
		public string packageName;
	}
}
