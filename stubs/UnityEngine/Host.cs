// Stand-in for the Unity player's host side: scenes by build index, the frame loop, messages, Time, Screen, Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		// Scene builders by build index: each creates the scene's objects and sets their fields.
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		// One line for each scene load, URL opened, web request and quit.
		public static Action<string> Report = s => { };
		public static Action<string> LogLine = s => Console.Error.WriteLine(s);
		public static float FrameTime = 0.02f;
		public static int frameCount;
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Behaviour> sleeping = new List<Behaviour>();
		static int building;
		static int pendingLevel = -1;

		public static IEnumerable<GameObject> AllObjects() { return objects.Where(o => o).ToList(); }

		// Replaces the current scene with the one at this build index, now.
		public static void LoadScene(int index)
		{
			pendingLevel = -1;
			foreach (var o in objects.ToList()) Kill(o);
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			Application.loadedLevel = index;
			Report("scene " + index + " loaded");
			Build(Scenes[index]);
		}

		// Runs a builder: components added inside get Awake, OnEnable and Main only once it is done.
		public static void Build(Action builder)
		{
			building++;
			try { builder(); }
			finally { building--; }
			if (building == 0) WakeAll();
		}

		public static GameObject Prefab(GameObject go)
		{
			foreach (var t in Tree(go.transform)) { t.go.inScene = false; objects.Remove(t.go); }
			return go;
		}

		static IEnumerable<Transform> Tree(Transform t)
		{
			yield return t;
			foreach (var c in t.children.ToList()) foreach (var d in Tree(c)) yield return d;
		}

		internal static Component Attach(GameObject go, Component c)
		{
			go.Add(c);
			InitFields(c);
			if (building == 0 && go.inScene) Wake(c);
			return c;
		}

		static void WakeAll()
		{
			foreach (var o in objects.ToList()) foreach (var c in o.components.ToList()) Wake(c);
		}

		static void Wake(Component c)
		{
			var b = c as Behaviour;
			if (b == null || b.awoken || !c.go.inScene) return;
			if (!c.go.active) { if (!sleeping.Contains(b)) sleeping.Add(b); return; }
			sleeping.Remove(b);
			b.awoken = true;
			Send(b, "Awake");
			if (b.enabled) Send(b, "OnEnable");
			Send(b, "Main");
		}

		// Unity gives serialised fields a value when a component is created.
		static void InitFields(Component c)
		{
			for (var t = c.GetType(); t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || f.GetValue(c) != null) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					var ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(c, "");
					else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsSerializable && ft.GetConstructor(Type.EmptyTypes) != null)
						f.SetValue(c, Activator.CreateInstance(ft));
				}
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			if (!types.TryGetValue(name, out var t))
				types[name] = t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
					.First(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
			return t;
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		// A message method by name, whatever its access; argCount -1 takes either form.
		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			if (methods.TryGetValue(key, out var m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && (argCount < 0 ? x.GetParameters().Length <= 1 : x.GetParameters().Length == argCount))
					.OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			return methods[key] = m;
		}

		// Sends a message; a method that returns IEnumerator runs as a coroutine.
		internal static void Send(Component c, string message, object arg = null)
		{
			var m = FindMethod(c.GetType(), message, -1);
			if (m == null) return;
			object r;
			try { r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { LogLine(message + " in " + c.GetType().Name + ": " + e.InnerException); return; }
			if (r is IEnumerator e2 && c is MonoBehaviour mb) mb.StartCoroutine(e2);
		}

		static bool Live(Behaviour b) { return b && b.go.inScene && b.go.active && b.enabled && b.awoken; }
		static List<Behaviour> Behaviours()
		{
			return objects.ToList().SelectMany(o => o.components.ToList()).OfType<Behaviour>().ToList();
		}

		// One frame, in Unity's order.
		public static void Step()
		{
			if (quit) return;
			if (pendingLevel >= 0) LoadScene(pendingLevel);
			frameCount++;
			// Time moves by a fixed FrameTime each frame here, so deltaTime is constant, unlike
			// Unity, where frames vary in length.
			Time.time += FrameTime;
			Input.BeginFrame();
			foreach (var b in sleeping.ToList()) if (b && b.go.active) Wake(b);
			for (bool any = true; any;)
			{
				any = false;
				foreach (var b in Behaviours()) if (Live(b) && !b.started) { b.started = true; any = true; Send(b, "Start"); }
			}
			Physics.Triggers();
			foreach (var b in Behaviours()) if (Live(b) && b.started) Send(b, "Update");
			foreach (var c in coroutines.ToList())
			{
				if (c.done) continue;
				if (!c.owner || !c.owner.go.inScene || !c.owner.go.active) { c.done = true; continue; }
				if (c.Ready()) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (var mb in Behaviours().OfType<MonoBehaviour>())
				foreach (var kv in mb.invokes.ToList())
					if (Live(mb) && Time.time >= kv.Value[0] - 0.0001f)
					{
						if (kv.Value[1] < 0) mb.invokes.Remove(kv.Key); else kv.Value[0] += kv.Value[1];
						FindMethod(mb.GetType(), kv.Key, 0)?.Invoke(mb, null);
					}
			foreach (var b in Behaviours()) if (Live(b) && b.started) Send(b, "LateUpdate");
			foreach (var a in Behaviours().OfType<Animation>()) if (Live(a)) a.Advance(FrameTime);
			foreach (var a in Behaviours().OfType<AudioSource>()) a.Advance(FrameTime);
			GUI.BeginFrame();
			foreach (var b in Behaviours())
				if (Live(b) && b.started && FindMethod(b.GetType(), "OnGUI", 0) != null) { GUI.BeginOnGUI(); Send(b, "OnGUI"); }
			foreach (var o in destroyQueue.ToList()) Kill(o);
			destroyQueue.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n && !quit; i++) Step();
		}

		static void Kill(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (var t in Tree(g.transform).Reverse())
				{
					foreach (var c in t.go.components.ToList()) Kill(c);
					t.go.destroyed = true;
					objects.Remove(t.go);
				}
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				return;
			}
			if (o is Behaviour b && b.awoken && b.enabled && b.go.active) Send(b, "OnDisable");
			if (o is Behaviour b2 && b2.awoken) Send(b2, "OnDestroy");
			o.destroyed = true;
			if (o is Component comp && !(o is Transform) && !comp.go.destroyed) comp.go.components.RemoveAll(x => ReferenceEquals(x, comp));   // by reference: destroyed objects compare equal
		}

		internal static void RequestLevel(int index) { pendingLevel = index; }

		// Instantiate: clones an object with its children and components, field values copied;
		// references inside the cloned tree point at the clones.
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null) return original;
			var map = new Dictionary<object, object>();
			building++;
			GameObject copy;
			try { copy = CopyTree(src, null, map); }
			finally { building--; }
			foreach (var c in copy.GetComponentsDeep())
				for (var t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(c);
						if (v != null && !(v is Transform && f.Name == "parentT") && map.TryGetValue(v, out var nv)) f.SetValue(c, nv);
					}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (building == 0) foreach (var c in copy.GetComponentsDeep()) Wake(c);
			return original is Component oc ? (Object)copy.GetComponent(oc.GetType()) : copy;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
			map[src] = go;
			go.components.Clear();
			foreach (var c in src.components)
			{
				var nc = (Component)c.MemberwiseCloneAs();
				if (nc is Behaviour b) { b.awoken = false; b.started = false; }
				if (nc is MonoBehaviour) typeof(MonoBehaviour).GetField("invokes", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(nc, new Dictionary<string, float[]>());
				if (nc is Transform nt) { nt.children.Clear(); nt.SetParentLocal(parent); }
				nc.go = go;
				go.components.Add(nc);
				map[c] = nc;
			}
			foreach (var child in src.transform.children.ToList()) CopyTree(child.go, go.transform, map);
			return go;
		}

		internal static IEnumerable<Component> GetComponentsDeep(this GameObject go)
		{
			return Tree(go.transform).SelectMany(t => t.go.components).ToList();
		}

		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static object MemberwiseCloneAs(this object o)
		{
			var c = memberwise.Invoke(o, null);
			foreach (var f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				if (f.FieldType == typeof(List<Transform>)) f.SetValue(c, new List<Transform>());
			return c;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime { get { return Host.FrameTime; } }
		/// <summary>
		/// Equals Time.time in this stub, unlike Unity, where it is real elapsed time and ignores
		/// timeScale.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		public static int frameCount { get { return Host.frameCount; } }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 screen that any code may overwrite; in Unity these report the
		/// device's resolution and cannot be assigned.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public enum SystemLanguage { English, Russian, Ukrainian, Belarusian, German, French, Spanish, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		internal int level;
		/// <summary>
		/// As LoadLevel sets loadedLevel at once, this turns true as soon as any frame has run,
		/// before the new scene is built; Unity's isDone waits for the load.
		/// </summary>
		public bool isDone { get { return Application.loadedLevel == level && Host.frameCount > 0; } }
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>
		/// Always reachable over a local network unless code sets it; Unity reports the device's
		/// actual connection.
		/// </summary>
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// Only Russian, Ukrainian, Belarusian or English come from the LANG variable here, with
		/// English for everything else; Unity reads the operating system's language.
		/// </summary>
		public static SystemLanguage systemLanguage = FromMachine();
		public static bool isPlaying { get { return true; } }

		static SystemLanguage FromMachine()
		{
			var lang = Environment.GetEnvironmentVariable("LANG") ?? "";
			if (lang.StartsWith("ru")) return SystemLanguage.Russian;
			if (lang.StartsWith("uk")) return SystemLanguage.Ukrainian;
			if (lang.StartsWith("be")) return SystemLanguage.Belarusian;
			return SystemLanguage.English;
		}

		public static void LoadLevel(int index)
		{
			// loadedLevel changes at once and the scene loads at the start of the next Step, so
			// code right after this already sees the new index; in Unity loadedLevel changes only
			// once the new scene has loaded.
			loadedLevel = index;
			Host.RequestLevel(index);
		}
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation { level = index }; }
		/// <summary>
		/// Only reports the URL; nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { Host.Report("open url " + url); }
		public static void Quit()
		{
			Host.Report("quit");
			PlayerPrefs.Save();
			Host.quit = true;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = Environment.MachineName.Aggregate(2166136261u, (h, c) => (h ^ c) * 16777619u).ToString("x8");
	}

	public static class Debug
	{
		public static void Log(object message) { Host.LogLine(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Draws nothing here; in Unity it draws the ray in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
