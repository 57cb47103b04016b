// Stand-in for the Unity player loop: it keeps the scene's objects, sends the script messages by
// name the way Unity does (Awake, OnEnable, Start, Update, OnDisable, ...), runs Invoke and
// coroutines on scaled time, loads scenes through the builder that the host hands it, and prints
// what the game shows or does. Not part of Unity's API: only the host and the tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Engine
	{
		public const float FrameTime = 1f / 60f;
		/// <summary>Where the game's lines go: log lines, URLs opened, the services' effects.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>Every exception a script threw; printed as Unity does, and the frame goes on.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();
		/// <summary>Builds the named scene's objects; false when there is no such scene.</summary>
		public static Func<string, bool> SceneBuilder;
		public static string LoadedLevel { get; private set; }
		public static bool QuitRequested { get; internal set; }
		public static int FrameCount { get; private set; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<(MonoBehaviour mb, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int loading;
		static string pendingLevel;

		class Routine
		{
			public MonoBehaviour owner;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public float resumeAt;
			public int resumeFrame;
		}

		public static void Print(string line) => Out.WriteLine(line);

		/// <summary>Ends a previous run: its objects are destroyed, its timers and settings forgotten.</summary>
		public static void Reset()
		{
			foreach (GameObject go in Live().Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
			objects.Clear(); toDestroy.Clear(); invokes.Clear(); routines.Clear(); Errors.Clear();
			loading = 0; pendingLevel = null; LoadedLevel = null; QuitRequested = false; FrameCount = 0;
			Time.Reset();
			Input.Reset();
			ResetPhysics();
		}

		internal static void Register(GameObject go) => objects.Add(go);
		internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !g.isPrefab);
		public static IEnumerable<GameObject> All => Live().ToList();

		/// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		/// <summary>Loads a scene now: all but the objects kept on load go, the builder makes the new ones.</summary>
		public static void LoadLevel(string name)
		{
			if (SceneBuilder == null) { Print("Level '" + name + "' couldn't be loaded"); return; }
			foreach (GameObject go in Live().Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
			loading++;
			bool built;
			int before = objects.Count;
			try { built = SceneBuilder(name); }
			finally { loading--; }
			if (!built) { Print("Level '" + name + "' couldn't be loaded"); return; }
			LoadedLevel = name;
			Print("[scene] " + name + " loaded");
			foreach (GameObject go in objects.Skip(before).ToList()) if (go.active && !go.isPrefab) Activated(go);
		}
		internal static void RequestLevel(string name) => pendingLevel = name;

		/// <summary>One frame of 1/60 s: Start, Update, coroutines, Invoke, physics, visibility, animation.</summary>
		public static void Frame()
		{
			FrameCount++;
			Time.Advance(FrameTime);
			RunStarts();
			foreach (MonoBehaviour mb in Behaviours())
				if (Running(mb) && mb.started) Call(mb, "Update", null);
			RunRoutines();
			RunInvokes();
			// Objects made during the frame get their Start before the physics and the camera see them.
			RunStarts();
			StepPhysics();
			StepVisibility();
			StepAnimations();
			foreach (Object o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			Input.EndFrame();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>The components of this type on the active objects, in scene order.</summary>
		internal static List<T> Active<T>() => Live().Where(g => g.active).SelectMany(g => g.components.OfType<T>()).ToList();
		static List<MonoBehaviour> Behaviours() => Active<MonoBehaviour>();

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (Running(mb) && !mb.started) { mb.started = true; Call(mb, "Start", null); }
		}

		public static string PathOf(Transform t) => t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;

		static bool Running(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.active && mb.awoken;

		/// <summary>Sends a message to every active script that has the method.</summary>
		public static void Broadcast(string method, object arg = null)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (Running(mb)) Call(mb, method, arg);
		}

		public static bool Handles(MonoBehaviour mb, string method) => Find(mb.GetType(), method) != null;

		internal static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a script method by name, as Unity's messages do; a thrown exception is printed.</summary>
		internal static object Call(MonoBehaviour mb, string name, object arg, bool wantResult = false)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return null;
			try
			{
				object result = m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine && !wantResult) return StartCoroutine(mb, routine);
				return result;
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
			return null;
		}

		internal static void Report(Exception e)
		{
			Errors.Add(e);
			Print(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
		}

		internal static void Added(Component c)
		{
			if (loading == 0 && c.gameObject.active && !c.gameObject.isPrefab) Wake(c);
		}

		static void Wake(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
				if (mb.enabled && !mb.destroyed && mb.gameObject.active) Call(mb, "OnEnable", null);
			}
			else c.OnActivated();
		}

		static void Activated(GameObject go)
		{
			foreach (Component c in go.components.ToList()) if (!c.destroyed) Wake(c);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.destroyed || go.activeSelf == value) return;
			go.activeSelf = value;
			if (loading > 0 || go.isPrefab) return;
			if (value) Activated(go);
			else
			{
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable", null);
				routines.RemoveAll(r => r.owner.gameObject == go);
			}
		}

		internal static void SetEnabled(Behaviour b, ref bool field, bool value)
		{
			if (field == value) return;
			field = value;
			if (b is MonoBehaviour mb && mb.awoken && b.gameObject != null && b.gameObject.active && loading == 0)
				Call(mb, value ? "OnEnable" : "OnDisable", null);
		}

		internal static void Destroy(Object obj)
		{
			if (!(obj is null)) toDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				// Every script is disabled before any part of the object goes, as in Unity.
				SetActive(go, false);
				foreach (Component c in go.components.ToList()) DestroyNow(c);
				go.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabled && c.gameObject.active) Call(mb, "OnDisable", null);
					Call(mb, "OnDestroy", null);
				}
				c.destroyed = true;
				if (!(c is Transform)) c.gameObject.components.Remove(c);
				invokes.RemoveAll(i => i.mb == c);
				routines.RemoveAll(r => r.owner == c);
			}
			else obj.destroyed = true;
		}

		internal static void Invoke(MonoBehaviour mb, string method, float delay) => invokes.Add((mb, method, Time.time + delay));
		internal static void CancelInvoke(MonoBehaviour mb, string method) => invokes.RemoveAll(i => i.mb == mb && i.method == method);

		static void RunInvokes()
		{
			foreach (var due in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (!due.mb.destroyed) Call(due.mb, due.method, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) return null;
			if (!mb.gameObject.active) { Print("Coroutine couldn't be started because the game object '" + mb.gameObject.name + "' is inactive!"); return null; }
			var r = new Routine { owner = mb };
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && Time.time >= r.resumeAt && FrameCount >= r.resumeFrame) Step(r);
		}

		static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				bool more;
				try { more = r.stack.Peek().MoveNext(); }
				catch (Exception e) { Report(e); more = false; r.stack.Clear(); }
				if (!more) { if (r.stack.Count > 0) r.stack.Pop(); continue; }
				object current = r.stack.Peek().Current;
				if (current is IEnumerator nested) { r.stack.Push(nested); continue; }
				r.resumeAt = current is WaitForSeconds w ? Time.time + w.seconds : 0f;
				r.resumeFrame = FrameCount + 1;
				return;
			}
			routines.Remove(r);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values) if (o is Component c && !(c is Transform)) Relink(c, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (loading == 0)
				foreach (GameObject go in map.Values.OfType<GameObject>().ToList()) if (go.active) Activated(go);
			return original is Component oc ? map[oc] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, true) { tag = source.tag, activeSelf = source.activeSelf };
			map[source] = go;
			foreach (Component c in source.components)
			{
				Component copy;
				if (c is Transform t)
				{
					var nt = new Transform { localPosition = t.localPosition, localRotation = t.localRotation, localScale = t.localScale };
					go.Attach(nt);
					copy = nt;
				}
				else
				{
					copy = (Component)c.ShallowCopy();
					if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
					go.Attach(copy);
				}
				map[c] = copy;
			}
			if (parent != null) { go.transform.parent = parent; go.transform.localPosition = source.transform.localPosition; go.transform.localRotation = source.transform.localRotation; }
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>Points the copy's fields that refer into the copied tree at the copy's own parts.</summary>
		static void Relink(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						Array na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++)
							if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) na.SetValue(me, i);
						f.SetValue(c, na);
					}
				}
			c.OnCopied();
		}
	}
}
