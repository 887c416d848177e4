// Stand-in for the Unity engine (not Unity's code): the frame loop that the host (a test or the
// example) drives. It awakes and starts scripts, runs FixedUpdate with physics, Update, coroutines,
// LateUpdate and OnGUI, and applies Destroy and LoadLevel at the end of each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { internal bool done; }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool creatingAsset;
		internal static int pendingLevel = -1;
		internal class Routine : Coroutine { internal MonoBehaviour owner; internal IEnumerator body; internal Func<bool> ready; }
		internal static List<Routine> coroutines = new List<Routine>();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static float fixedAccumulator;
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		/// <summary>The host's part of Application.LoadLevel: creates the objects the new scene holds.</summary>
		public static Action<int> OnLoadLevel;
		/// <summary>Exceptions thrown by scripts; like Unity, the engine logs them and goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Empties the scene and puts the engine's clocks, input and settings back to their start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear(); coroutines.Clear(); pendingDestroy.Clear(); errors.Clear();
			pendingLevel = -1; fixedAccumulator = 0; OnLoadLevel = null;
			Time.Reset(); Input.Reset(); Physics.Reset(); Resources.Reset(); Application.Reset(); GUI.drawn.Clear();
			RenderSettings.Reset(); QualitySettings.level = 3; AudioListener.volume = 1f;
		}

		/// <summary>Takes a set-up object and its children out of the scene so that it serves as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { g.isAsset = true; objects.Remove(g); }
			return go;
		}

		/// <summary>Runs one frame of dt seconds of real time.</summary>
		public static void Frame(float dt)
		{
			foreach (GameObject g in objects.ToArray()) if (!g.awoken) AwakeTree(g);
			Input.BeginFrame();
			Time.Advance(dt);
			StartAll();
			fixedAccumulator += Time.deltaTime;
			while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
			{
				fixedAccumulator -= Time.fixedDeltaTime;
				Time.inFixed = true;
				Send("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				Time.inFixed = false;
			}
			StartAll();
			Send("Update");
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) foreach (AI.NavMeshAgent a in g.GetComponents(typeof(AI.NavMeshAgent))) a.Step();
			foreach (Routine r in coroutines.ToArray())
			{
				if (!Alive(r)) { coroutines.Remove(r); continue; }
				if (r.ready()) Step(r);
			}
			Send("LateUpdate");
			GUI.drawn.Clear();
			// OnGUI is sent once per frame here, after GUI.drawn is cleared, whereas Unity calls
			// OnGUI several times per frame, at least once for layout and once for repaint.
			Send("OnGUI");
			EndFrame();
		}

		/// <summary>Runs frames of dt seconds until seconds of game time have passed.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
		}

		/// <summary>Runs frames until the condition holds (true) or maxSeconds of frames, or 20 s of real time, have passed (false).</summary>
		public static bool RunUntil(Func<bool> condition, float maxSeconds, float dt = 0.02f)
		{
			var watch = System.Diagnostics.Stopwatch.StartNew();
			for (float t = 0; t < maxSeconds && watch.Elapsed.TotalSeconds < 20; t += dt)
			{
				if (condition()) return true;
				if (WWW.pending > 0) { System.Threading.Thread.Sleep(5); if (WWW.pending > 0) t -= dt; }
				Frame(dt);
			}
			return condition();
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToArray())
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}

		static bool Runs(Component c) { return c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).enabled; }

		static void Send(string message)
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (Runs(c) && ((MonoBehaviour)c).started && g.activeInHierarchy) Call(c, message);
			}
		}

		static void StartAll()
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.awoken || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
					if (Runs(c) && !((MonoBehaviour)c).started) { ((MonoBehaviour)c).started = true; Call(c, "Start"); }
			}
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (GameObject g in Tree(go))
			{
				if (g.awoken || !g.activeInHierarchy) continue;
				g.awoken = true;
				foreach (Component c in g.components.ToArray()) AwakeComponent(c);
			}
		}

		internal static void AwakeComponent(Component c)
		{
			if (c is MonoBehaviour) Call(c, "Awake");
		}

		/// <summary>Sends a message to every script on the object, as collision and trigger events do.</summary>
		internal static void SendTo(GameObject go, string message, object arg)
		{
			if (!go.activeInHierarchy) return;
			// Only enabled scripts get these messages here, unlike Unity, which also sends
			// collision and trigger events to disabled MonoBehaviours.
			foreach (Component c in go.components.ToArray()) if (Runs(c)) Call(c, message, arg);
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methodCache.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
			methodCache[key] = m;
			return m;
		}

		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return;
			try
			{
				object r = m.Invoke(c, m.GetParameters().Length == 1 ? new object[] { arg } : null);
				if (r is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
			}
			catch (TargetInvocationException e) { errors.Add(e.InnerException); Debug.LogError(e.InnerException); }
		}

		static bool Alive(Routine r) { return r.owner && r.owner.gameObject.activeInHierarchy; }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			// The body runs to its first yield even when the owner's object is inactive, and Alive
			// drops it only on the next frame; Unity refuses to start a coroutine on an inactive
			// object and logs an error.
			Step(r);
			if (!r.done) coroutines.Add(r);
			return r;
		}

		static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { errors.Add(e); Debug.LogError(e); more = false; }
			if (!more) { r.done = true; coroutines.Remove(r); return; }
			object y = r.body.Current;
			int frame = Time.frameCount;
			if (y is WaitForSeconds) { float at = Time.time + ((WaitForSeconds)y).seconds; r.ready = () => Time.time >= at; }
			else if (y is WWW) { WWW w = (WWW)y; r.ready = () => w.isDone; }
			else if (y is Coroutine) { Coroutine c = (Coroutine)y; r.ready = () => c.done; }
			else if (y is IEnumerator) { Coroutine c = StartCoroutine(r.owner, (IEnumerator)y); r.ready = () => c.done; }
			else r.ready = () => Time.frameCount > frame;
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void EndFrame()
		{
			foreach (var p in pendingDestroy.ToArray())
			{
				if (p.Value > Time.time) continue;
				pendingDestroy.Remove(p);
				DestroyNow(p.Key);
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				foreach (GameObject g in objects.ToArray())
					if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
				pendingDestroy.RemoveAll(p => !p.Key);
				Application.loadedLevel = level;
				if (OnLoadLevel != null) OnLoadLevel(level);
			}
		}

		static void DestroyNow(Object obj)
		{
			// Destroyed objects and components are only flagged and taken out of the scene lists,
			// and no OnDisable or OnDestroy message is sent, unlike Unity, which sends OnDestroy
			// to the scripts it destroys.
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (GameObject g in Tree(go))
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					objects.Remove(g);
				}
				go.transform.SetParent(null, false);
			}
			else if (obj is Component)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null)
			{
				Object copy = original.Copy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position ?? source.transform.position;
			clone.transform.rotation = rotation ?? source.transform.rotation;
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			AwakeTree(clone);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(source.name);
			map[source] = g;
			map[source.transform] = g.transform;
			g.tag = source.tag; g.activeSelfField = source.activeSelfField;
			if (parent != null) g.transform.SetParent(parent, false);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObjectField = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					// Non-public fields of scripts are skipped, so a private field that Unity
					// would copy because it carries SerializeField keeps its constructor value in
					// the clone.
					if (f.IsInitOnly || f.IsNotSerialized || f.Name == "started" || (!engine && !f.IsPublic)) continue;
					object v = f.GetValue(from);
					if (!engine && v != null && !(v is Object) && !(v is string) && !(v is Array) && !(v is IList) && !f.FieldType.IsValueType) continue;
					f.SetValue(to, Remap(v, map));
				}
			}
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array n = (Array)a.Clone();
				for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
				return n;
			}
			IList l = v as IList;
			if (l != null && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}
}
