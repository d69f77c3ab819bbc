// Stand-in for the Unity engine's runtime services and built-in components (UnityEngine): Time, Input,
// Screen, Application, Debug, PlayerPrefs (kept in a file under Application.persistentDataPath, which the
// GAME_DATA_DIR environment variable points at), Camera, Rigidbody, colliders, Physics (plain: no gravity,
// no collisions, raycasts hit nothing), Animation (named clips of 1 s by default), AudioSource (records what
// plays), textures, materials and GUITexture. Only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity, these attribute types do nothing here. AddComponentMenu drops its menu
	/// argument, and no code reads RequireComponent.type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public Type type; public RequireComponent(Type type) { this.type = type; } }

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		/// <summary>
		/// In Unity realtimeSinceStartup is wall-clock time. This stub returns the sum of the frame
		/// steps passed to Advance.
		/// </summary>
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		/// <summary>
		/// In Unity fixedDeltaTime is its own settable step, 0.02 s by default. This stub returns
		/// the scaled frame step, so it changes with timeScale.
		/// </summary>
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static int frameCount { get; private set; }
		internal static float levelLoadTime;
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		internal static void Advance(float dt)
		{
			frameCount++; unscaledDeltaTime = dt; deltaTime = dt * timeScale; time += deltaTime; unscaledTime += dt;
		}
		internal static void Reset() { timeScale = 1; deltaTime = unscaledDeltaTime = time = unscaledTime = levelLoadTime = 0; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}
	public enum KeyCode { None = 0, Escape = 27, Space = 32 }

	public static class Input
	{
		static readonly List<Touch> current = new List<Touch>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static int touchCount { get { return current.Count; } }
		public static Touch GetTouch(int i) { return current[i]; }
		public static Touch[] touches { get { return current.ToArray(); } }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>Host side: the touches and the keys pressed for the coming frame.</summary>
		public static void SetTouches(params Touch[] t) { current.Clear(); current.AddRange(t); }
		public static void PressKey(KeyCode key) { down.Add(key); }
		public static void ClearKeys() { down.Clear(); }
		internal static void Reset() { current.Clear(); down.Clear(); }
	}

	public static class Screen
	{
		/// <summary>
		/// In Unity these are read-only properties set by the display. This stub uses plain fields
		/// fixed at 1280 by 720, which the host may overwrite.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public enum SystemLanguage { English, French, German, Spanish, Italian, Portuguese, Russian, Arabic, Chinese, Japanese, Korean, Turkish, Unknown }

	public static class Application
	{
		internal static bool quitRequested;
		public static int targetFrameRate = 60;
		public static string identifier = "com.example.streetball";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static bool isQuitting { get { return quitRequested; } }
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "streetball-game");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static string loadedLevelName { get { return Engine.LoadedScene; } }
		public static void LoadLevel(string name) { Engine.LoadScene(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadScene(name); }
		public static void OpenURL(string url) { Console.WriteLine("[open url] " + url); }
		public static void Quit() { quitRequested = true; PlayerPrefs.Save(); Console.WriteLine("[application quit]"); }
	}

	public interface ILogger { bool logEnabled { get; set; } }
	class Logger : ILogger { public bool logEnabled { get; set; } }

	public static class Debug
	{
		public static ILogger logger = new Logger();
		static bool Verbose { get { return Environment.GetEnvironmentVariable("GAME_LOG") != null; } }
		/// <summary>
		/// Unity always logs. This stub prints only when GAME_LOG is set, and it writes to standard
		/// error.
		/// </summary>
		public static void Log(object message) { if (Verbose) Console.Error.WriteLine("[log] " + message); }
		public static void LogError(object message) { if (Verbose) Console.Error.WriteLine("[error] " + message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string v = Uri.UnescapeDataString(p[2]);
						values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
					}
				return values;
			}
		}
		/// <summary>Drops what is kept in memory; the next read takes the file again.</summary>
		public static void Reload() { values = null; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key, int def = 0) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : def; }
		public static float GetFloat(string key, float def = 0) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : def; }
		public static string GetString(string key, string def = "") { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : def; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
				+ Uri.EscapeDataString(kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString())));
		}
	}

	// ---- cameras, physics ----
	public class Camera : Behaviour
	{
		public float fieldOfView = 60, orthographicSize = 5, depth, nearClipPlane = 0.3f;
		public Rect rect = new Rect(0, 0, 1, 1);
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g != null ? g.GetComponent<Camera>() : null; } }
		/// <summary>A plain projection: the point's offset from the camera, 100 pixels a unit, around the screen's centre.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3(Screen.width / 2 + v.x * 100, Screen.height / 2 + v.y * 100, v.z);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>
		/// Raycast always reports no hit and RaycastAll always returns an empty array. In Unity
		/// both test the ray against the scene's colliders.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { hit = new RaycastHit(); return false; }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) { return new RaycastHit[0]; }
		/// <summary>Moves each free body by its velocity: no gravity, no collisions.</summary>
		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList())
				if (!r.isKinematic) r.transform.position += r.velocity * dt;
		}
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic, useGravity = true;
		public float mass = 1, drag;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			// Unlike Unity, this ignores the frame time. Force and Acceleration do not scale by
			// the time step, so Force acts like Impulse and Acceleration acts like VelocityChange.
			velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Acceleration ? force : force / mass;
		}
	}

	public struct Bounds
	{
		public Vector3 center, extents;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size / 2; }
		public Vector3 size { get { return extents * 2; } }
		public bool Intersects(Bounds b)
		{
			return Math.Abs(center.x - b.center.x) <= extents.x + b.extents.x && Math.Abs(center.y - b.center.y) <= extents.y + b.extents.y
				&& Math.Abs(center.z - b.center.z) <= extents.z + b.extents.z;
		}
		public bool Contains(Vector3 p) { return Intersects(new Bounds(p, Vector3.zero)); }
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		protected Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
		/// <summary>The world box; without a shape of its own, the object's unit cube.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Abs(transform.lossyScale)); } }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(transform.lossyScale, size))); } }
	}
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override Bounds bounds { get { Vector3 s = Abs(transform.lossyScale); return new Bounds(transform.TransformPoint(center), Vector3.one * 2 * radius * Math.Max(s.x, Math.Max(s.y, s.z))); } }
	}
	public class MeshCollider : Collider { }
	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	// ---- animation and sound ----
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationState
	{
		public string name;
		public float speed = 1, length = 1, time, weight;
		public WrapMode wrapMode;
		public bool enabled;
		public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
	}

	/// <summary>Named clips, each of a second unless a view sets its length; Play starts one and stops the others.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		public List<AnimationState> clips = new List<AnimationState>();
		public WrapMode wrapMode;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = clips.FirstOrDefault(c => c.name == name);
				// An unknown name adds a new one-second clip here. In Unity the indexer returns
				// null.
				if (s == null) { s = new AnimationState { name = name }; clips.Add(s); }
				return s;
			}
		}
		public IEnumerator GetEnumerator() { return clips.GetEnumerator(); }
		public bool isPlaying { get { return clips.Any(c => c.enabled); } }
		public bool IsPlaying(string name) { return this[name].enabled; }
		public bool Play() { return clips.Count > 0 && Play(clips[0].name); }
		public bool Play(string name)
		{
			foreach (AnimationState c in clips) c.enabled = false;
			AnimationState s = this[name];
			s.enabled = true; s.time = 0; s.weight = 1;
			return true;
		}
		public bool Play(string name, PlayMode mode) { return Play(name); }
		public void CrossFade(string name) { if (!IsPlaying(name)) Play(name); }
		/// <summary>
		/// The fade time is ignored: the clip starts at once at weight 1. Unity blends the clips
		/// over the fade.
		/// </summary>
		public void CrossFade(string name, float fade) { CrossFade(name); }
		public void Stop() { foreach (AnimationState c in clips) c.enabled = false; }
		public void Stop(string name) { this[name].enabled = false; }
		void Update()
		{
			foreach (AnimationState c in clips.Where(c => c.enabled))
			{
				c.time += Time.deltaTime * c.speed;
				WrapMode w = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
				if (c.time >= c.length && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever) c.enabled = false;
			}
		}
	}

	public class AudioClip : Object { public float length = 1; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		/// <summary>What this source has played, in order (there is no sound).</summary>
		public readonly List<string> played = new List<string>();
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; played.Add(clip != null ? clip.name : "(none)"); }
		public void PlayOneShot(AudioClip c) { played.Add(c != null ? c.name : "(none)"); }
		/// <summary>
		/// The volume argument is ignored; only the clip's name is recorded.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volume) { PlayOneShot(c); }
		public void Stop() { isPlaying = false; }
	}

	// ---- textures and rendering ----
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, DXT5 = 12 }
	public enum TextureWrapMode { Repeat, Clamp }
	public class Texture : Object { public int width, height; public TextureWrapMode wrapMode; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; name = ""; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// Empty here: pixels are not stored, so nothing is uploaded.
		/// </summary>
		public void Apply() { }
	}
	/// <summary>
	/// Any name gives a new shader here. Unity returns null for a shader it cannot find.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }
	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; color = source.color; name = source.name; }
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		/// <summary>
		/// The property name is ignored; only the main texture's offset changes.
		/// </summary>
		public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string property, Vector2 scale) { mainTextureScale = scale; }
	}
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material, sharedMaterial;
		public Material[] materials = new Material[0];
	}
	public class MeshRenderer : Renderer { }
	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / 100, rect.height / 100, 0)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }

	/// <summary>A screen-space image; HitTest tests the point against pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return isActiveAndEnabled && pixelInset.Contains(screenPosition); }
	}

	public class GUIText : Behaviour { public string text; }

	/// <summary>A download; the stand-in has no network, so it ends at once with an error.</summary>
	public class WWW : IDisposable
	{
		public readonly string url;
		public WWW(string url) { this.url = url; }
		public bool isDone { get { return true; } }
		public string error { get { return "no network"; } }
		public Texture2D texture { get { return new Texture2D(2, 2); } }
		public byte[] bytes { get { return new byte[0]; } }
		public string text { get { return ""; } }
		public void LoadImageIntoTexture(Texture2D texture) { }
		public void Dispose() { }
	}
}
