// Stand-in for the Unity engine's player loop and scene handling (UnityEngine): it runs the scripts'
// messages the way Unity does (Awake/OnEnable at once, Start before the first Update in a later frame,
// FixedUpdate, Update, Invoke, coroutines, LateUpdate, Destroy at the frame's end), loads scenes from
// builders that the host registers, clones objects for Instantiate and fires trigger messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Jumps from 0 straight to 1 when the load ends, while Unity reports progress in between
		/// and stops at 0.9 as long as allowSceneActivation is false.
		/// </summary>
		public float progress { get { return isDone ? 1 : 0; } }
		/// <summary>
		/// Ignored in this stub: LoadNow activates the scene either way, whereas Unity holds an
		/// async load before activation while this is false.
		/// </summary>
		public bool allowSceneActivation = true;
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal string method;
		internal bool done;
		internal float resumeAt;
		internal object waitingFor;
		internal int lastStep;
		internal bool Contains(IEnumerator e) { return stack.Contains(e); }
	}

	/// <summary>The host side of the stand-in: the example and the tests drive the game through it.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static readonly List<Tuple<Object, float>> destroys = new List<Tuple<Object, float>>();
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static string pendingScene;
		static AsyncOperation pendingOp;
		static bool inFrame;
		public static string LoadedScene { get; private set; } = "";
		/// <summary>Exceptions thrown by scripts: logged and kept, as Unity goes on after them.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

		/// <summary>Forgets every object and all time, input and saved state kept in memory (for tests).</summary>
		public static void Reset()
		{
			foreach (GameObject g in Objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			Objects.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); touching.Clear(); Exceptions.Clear();
			pendingScene = null; pendingOp = null; LoadedScene = "";
			Time.Reset(); Input.Reset(); PlayerPrefs.Reload(); Application.quitRequested = false;
		}

		// ---- messages ----
		internal static MethodInfo Find(Type type, string name, int maxArgs)
		{
			var key = Tuple.Create(type, name);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methods[key] = m;
			}
			return m != null && m.GetParameters().Length <= maxArgs ? m : null;
		}

		/// <summary>Calls a message on a component if it has it; exceptions are logged as Unity does.</summary>
		internal static bool Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name, 1);
			if (m == null) return false;
			Run(() => m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null), c);
			return true;
		}

		static void Run(Action a, Component c)
		{
			try { a(); }
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
				Exceptions.Add(inner);
				Console.Error.WriteLine("[exception] " + (c != null ? c.GetType().Name + ": " : "") + inner.GetType().Name + ": " + inner.Message);
				if (Environment.GetEnvironmentVariable("GAME_TRACE") != null) Console.Error.WriteLine(inner.StackTrace);
			}
		}

		// ---- components and activation ----
		internal static Component AddComponent(GameObject go, Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (go.GetComponent(r.type) == null) AddComponent(go, r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(go);
			go.components.Add(c);
			if (go.activeInHierarchy) Wake(c);
			return c;
		}

		static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || c.destroyed) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.isEnabled && !c.destroyed && c.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		static IEnumerable<GameObject> ActiveTree(GameObject go)
		{
			if (!go.active) yield break;
			yield return go;
			foreach (Transform t in go.transform.children.ToList()) foreach (GameObject g in ActiveTree(t.gameObject)) yield return g;
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.active == value) return;
			bool was = go.activeInHierarchy;
			if (!value) { foreach (GameObject g in ActiveTree(go).ToList()) Disable(g); go.active = false; return; }
			go.active = true;
			if (!was && go.activeInHierarchy) foreach (GameObject g in ActiveTree(go).ToList()) foreach (Component c in g.components.ToList()) Wake(c);
		}

		static void Disable(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToList())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken && b.isEnabled) Call(b, "OnDisable");
			}
			foreach (Coroutine co in coroutines) if (co.owner.gameObject == g) co.done = true;
		}

		internal static void HierarchyChanged(GameObject go, bool wasActive)
		{
			if (go.isAsset || wasActive == go.activeInHierarchy) return;
			if (go.activeInHierarchy) foreach (GameObject g in ActiveTree(go).ToList()) foreach (Component c in g.components.ToList()) Wake(c);
			else foreach (GameObject g in ActiveTree(go).ToList()) Disable(g);
		}

		internal static void SetEnabled(Behaviour b, bool value)
		{
			if (b.isEnabled == value) return;
			b.isEnabled = value;
			if (!b.gameObject.activeInHierarchy) return;
			if (!b.awoken) { Wake(b); return; }
			Call(b, value ? "OnEnable" : "OnDisable");
		}

		// ---- destroy ----
		internal static void ScheduleDestroy(Object o, float t) { destroys.Add(Tuple.Create(o, Time.time + t)); }

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken && b.isEnabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
				if (b != null && b.awoken) Call(b, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				Forget(c);
				return;
			}
			foreach (GameObject g in ActiveTree(go).ToList()) Disable(g);
			foreach (Transform t in go.transform.Hierarchy().ToList())
				foreach (Component c in t.gameObject.components.ToList())
					if (c is Behaviour && ((Behaviour)c).awoken) Call(c, "OnDestroy");
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (Transform t in go.transform.Hierarchy().ToList())
			{
				t.gameObject.destroyed = true;
				Objects.Remove(t.gameObject);
				foreach (Component c in t.gameObject.components) { c.destroyed = true; Forget(c); }
			}
		}

		static void Forget(Component c)
		{
			coroutines.RemoveAll(x => x.owner == (object)c);
			invokes.RemoveAll(x => x.Item1 == (object)c);
		}

		// ---- invoke and coroutines ----
		internal static void AddInvoke(MonoBehaviour b, string method, float time) { invokes.Add(Tuple.Create(b, method, Time.time + time)); }
		internal static void CancelInvoke(MonoBehaviour b, string method) { invokes.RemoveAll(x => x.Item1 == (object)b && (method == null || x.Item2 == method)); }
		internal static bool IsInvoking(MonoBehaviour b, string method) { return invokes.Any(x => x.Item1 == (object)b && x.Item2 == method); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, method = routine.GetType().Name.Split('>')[0].TrimStart('<') };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine co in coroutines) if (co.owner == (object)owner && which(co)) co.done = true;
		}

		static void Step(Coroutine co)
		{
			co.lastStep = Time.frameCount;
			co.waitingFor = null;
			while (!co.done && co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool moved = false;
				Run(() => moved = top.MoveNext(), co.owner);
				if (!moved) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine || y is AsyncOperation) co.waitingFor = y;
				return;
			}
			co.done = true;
		}

		static bool Waiting(Coroutine co)
		{
			if (co.lastStep == Time.frameCount || Time.time < co.resumeAt) return true;
			if (co.waitingFor is Coroutine) return !((Coroutine)co.waitingFor).done;
			if (co.waitingFor is AsyncOperation) return !((AsyncOperation)co.waitingFor).isDone;
			return false;
		}

		// ---- the frame ----
		static IEnumerable<Behaviour> Live()
		{
			return Objects.ToList().SelectMany(g => g.components.ToList()).OfType<Behaviour>();
		}
		static bool Runs(Behaviour b) { return !b.destroyed && b.isEnabled && b.awoken && b.gameObject.activeInHierarchy; }

		static void Message(string name)
		{
			foreach (Behaviour b in Live()) if (Runs(b) && b.started) Call(b, name);
		}

		/// <summary>Runs one frame of dt seconds of real time.</summary>
		public static void Frame(float dt)
		{
			inFrame = true;
			Time.Advance(dt);
			foreach (Behaviour b in Live()) if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
			// FixedUpdate and the physics step run once per frame with that frame's deltaTime,
			// unlike Unity, which runs them on a fixed timestep zero or more times per frame.
			if (Time.timeScale > 0)
			{
				Message("FixedUpdate");
				Physics.Step(Time.deltaTime);
				Triggers();
			}
			Message("Update");
			foreach (var inv in invokes.Where(x => Time.time >= x.Item3).ToList())
			{
				if (!invokes.Remove(inv) || inv.Item1.destroyed) continue;
				MethodInfo m = Find(inv.Item1.GetType(), inv.Item2, 0);
				if (m != null) Run(() => m.Invoke(inv.Item1, null), inv.Item1);
				else Debug.LogError("Invoke: no method " + inv.Item2);
			}
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done || co.owner.destroyed) continue;
				if (!co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (!Waiting(co)) Step(co);
			}
			coroutines.RemoveAll(c => c.done);
			Message("LateUpdate");
			foreach (var d in destroys.Where(x => Time.time >= x.Item2).ToList()) { destroys.Remove(d); DestroyNow(d.Item1); }
			inFrame = false;
			if (pendingScene != null) LoadNow();
		}

		// ---- scenes ----
		internal static AsyncOperation LoadScene(string name)
		{
			// An unregistered name throws here, while Unity logs an error instead of throwing.
			if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' is not registered");
			pendingScene = name;
			pendingOp = new AsyncOperation();
			AsyncOperation op = pendingOp;
			// Called by the host outside a frame, the scene is built before this returns and the
			// operation is already done, which Unity's async loads never are within the call;
			// called from a script, it loads once the frame ends.
			if (!inFrame) LoadNow();
			return op;
		}

		static void LoadNow()
		{
			string name = pendingScene; AsyncOperation op = pendingOp;
			pendingScene = null; pendingOp = null;
			foreach (GameObject g in Objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
			destroys.RemoveAll(d => d.Item1.destroyed);
			LoadedScene = name;
			Time.levelLoadTime = Time.time;
			scenes[name]();
			op.isDone = true;
		}

		// ---- triggers ----
		static void Triggers()
		{
			var live = Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList();
			var now = new HashSet<Tuple<Collider, Collider>>();
			// Overlap is tested on the axis-aligned bounds, not on the collider shapes Unity uses.
			// Only a collider with an attached Rigidbody on another object counts as the other
			// side, whereas Unity also fires when the Rigidbody sits on the trigger's side alone.
			foreach (Collider t in live.Where(c => c.isTrigger))
				foreach (Collider o in live.Where(c => c != t && c.attachedRigidbody != null && c.attachedRigidbody.gameObject != t.gameObject))
					if (t.bounds.Intersects(o.bounds)) now.Add(Tuple.Create(t, o));
			foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) Both(p, "OnTriggerEnter");
			foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) Both(p, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Both(Tuple<Collider, Collider> p, string message)
		{
			if (p.Item1.destroyed || p.Item2.destroyed) return;
			p.Item1.gameObject.SendMessage(message, p.Item2, SendMessageOptions.DontRequireReceiver);
			if (!p.Item2.destroyed && !p.Item1.destroyed) p.Item2.gameObject.SendMessage(message, p.Item1, SendMessageOptions.DontRequireReceiver);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			foreach (GameObject g in ActiveTree(copy).ToList()) foreach (Component c in g.components.ToList()) Wake(c);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, active = false };
			map[src] = go; map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			if (parent != null) { go.transform.SetParent(parent, false); }
			foreach (Component c in src.components.Where(c => !(c is Transform)))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.Attach(go);
				go.components.Add(n);
				if (c is Behaviour) ((Behaviour)n).isEnabled = ((Behaviour)c).isEnabled;
				map[c] = n;
			}
			foreach (Transform t in src.transform.children) CopyTree(t.gameObject, go.transform, map);
			go.active = src.active;
			return go;
		}

		static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };

		/// <summary>Copies what Unity serializes: public and [SerializeField] fields of the scripts, all the state of
		/// the stand-in components; references inside the copied tree point at the copies.</summary>
		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); !engineBases.Contains(t); t = t.BaseType)
			{
				bool stub = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!stub && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (!stub && !Serializable(f.FieldType)) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Namespace == "UnityEngine")
				|| (t.IsSerializable && t.Namespace != "System" && t.Namespace != "System.Collections");
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			object mapped;
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (v is Array)
			{
				Array a = (Array)v, n = Array.CreateInstance(v.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object x in (IList)v) n.Add(CopyValue(x, map));
				return n;
			}
			if (v.GetType().Assembly == typeof(object).Assembly) return v;
			object copy = Activator.CreateInstance(v.GetType(), true);
			foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				f.SetValue(copy, CopyValue(f.GetValue(v), map));
			return copy;
		}
	}
}
