// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform) and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName;
		public virtual string name { get { return objName ?? ""; } set { objName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object o) { if (o) Host.destroyQueue.Add(o); }
		/// <summary>
		/// The delay t is ignored here, so the object is queued for destruction at once, unlike
		/// Unity, which destroys it only after t seconds.
		/// </summary>
		public static void Destroy(Object o, float t) { Destroy(o); }

		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
	}

	public class ScriptableObject : Object { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool inScene;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			inScene = true;
			Host.objects.Add(this);
		}

		public bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { activeSelf = value; }
		}
		public bool activeInHierarchy { get { return active; } }
		public void SetActive(bool value) { activeSelf = value; }

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c) && c) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && c).ToArray(); }
		public Component GetComponent(string type)
		{
			foreach (var c in components) if (c.GetType().Name == type && c) return c;
			return null;
		}

		public Component AddComponent(Type type) { return Host.Attach(this, (Component)Activator.CreateInstance(type)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Host.FindType(className)); }

		internal T Add<T>(T c) where T : Component { c.go = this; components.Add(c); return c; }

		public static GameObject Find(string name)
		{
			// Only an exact match on the whole name is found here, unlike Unity, where a name
			// containing '/' is taken as a path down the hierarchy.
			foreach (var o in Host.objects) if (o.name == name && o && o.active) return o;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that no object uses gives an empty array in this stub, unlike Unity, which
			// throws for a tag that is not defined.
			return Host.objects.Where(o => o.tag == tag && o && o.active).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool active { get { return go.active; } set { go.active = value; } }
		public AudioSource audio { get { return go.audio; } }
		public Renderer renderer { get { return go.renderer; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public GUIText guiText { get { return go.guiText; } }
		public Camera camera { get { return go.camera; } }
		public Animation animation { get { return go.animation; } }
		public ParticleEmitter particleEmitter { get { return go.particleEmitter; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent(string type) { return go.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public virtual bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && go.active) Host.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
		internal bool awoken, started;
	}

	public class YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal float waitStart;
		internal int lastFrame;
		internal bool done;

		internal bool Ready()
		{
			if (lastFrame >= Host.frameCount) return false;
			if (wait is WaitForSeconds w) return Time.time - waitStart >= w.seconds - 0.0001f;
			if (wait is Coroutine c) return c.done;
			if (wait is WWW www) return www.isDone;
			if (wait is AsyncOperation a) return a.isDone;
			return true;
		}

		// Runs the routine up to its next yield.
		internal void Step()
		{
			lastFrame = Host.frameCount;
			while (stack.Count > 0)
			{
				var top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				wait = top.Current;
				waitStart = Time.time;
				if (wait is IEnumerator nested) { stack.Push(nested); continue; }
				return;
			}
			done = true;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal readonly Dictionary<string, float[]> invokes = new Dictionary<string, float[]>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this };
			c.stack.Push(routine);
			c.Step();
			c.lastFrame = -1;
			if (!c.done) Host.coroutines.Add(c);
			return c;
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			var m = Host.FindMethod(GetType(), methodName, 0);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public void StopAllCoroutines() { foreach (var c in Host.coroutines) if (c.owner == (object)this) c.done = true; }

		/// <summary>
		/// A second Invoke or InvokeRepeating for the same method name replaces the first entry
		/// here, unlike Unity, which keeps both scheduled calls.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) { invokes[methodName] = new[] { Time.time + time, repeatRate }; }
		public void Invoke(string methodName, float time) { invokes[methodName] = new[] { Time.time + time, -1f }; }
		public void CancelInvoke(string methodName) { invokes.Remove(methodName); }
		public void CancelInvoke() { invokes.Clear(); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentT; }
			set
			{
				Vector3 p = position; Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}
		internal void SetParentLocal(Transform p)
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }

		public Vector3 TransformPoint(Vector3 p)
		{
			var v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentT != null ? parentT.TransformPoint(v) : v;
		}
		public Vector3 InverseTransformPoint(Vector3 w)
		{
			var v = parentT != null ? parentT.InverseTransformPoint(w) : w;
			v = Quaternion.Inverse(localRotation) * (v - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public Vector3 position
		{
			get { return parentT != null ? parentT.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentT != null ? parentT.InverseTransformPoint(value) : value; }
		}
		public Quaternion rotation
		{
			get { return parentT != null ? parentT.rotation * localRotation : localRotation; }
			set { localRotation = parentT != null ? Quaternion.Inverse(parentT.rotation) * value : value; }
		}
		public Vector3 lossyScale
		{
			get { var s = parentT != null ? parentT.lossyScale : Vector3.one; return Vector3.Scale(s, localScale); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 t) { position += rotation * t; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void LookAt(Vector3 target)
		{
			var d = target - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
		public void LookAt(Transform target) { LookAt(target.position); }

		public Transform Find(string name)
		{
			// Only direct children are searched, by exact name, unlike Unity, where a name
			// containing '/' is followed as a path through grandchildren.
			foreach (var c in children) if (c.name == name && c) return c;
			return null;
		}
		public Transform FindChild(string name) { return Find(name); }
	}
}
