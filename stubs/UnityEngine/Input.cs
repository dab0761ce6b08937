// Stand-in for Unity's Input (touches, keys, virtual buttons, accelerometer), fed by the host through Input.Host*.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, Menu = 319
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }          // pixels from the bottom-left corner
		public Vector2 deltaPosition { get; set; }     // change since the last frame
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
		public float deltaTime { get; set; }
	}

	public static class Input
	{
		enum Ev { Down, Move, Up }
		struct HostEvent { public Ev kind; public int finger; public Vector2 pos; }

		static readonly List<HostEvent> queued = new List<HostEvent>();
		static readonly List<Touch> live = new List<Touch>();
		static readonly List<KeyCode> queuedKeys = new List<KeyCode>();
		static readonly List<string> queuedButtons = new List<string>();
		static readonly HashSet<KeyCode> keysNow = new HashSet<KeyCode>();
		static readonly HashSet<string> buttonsNow = new HashSet<string>();
		static Touch[] current = new Touch[0];
		static Vector3 lastPointer;
		internal static string typed = "";
		// Where each finger went down (pixels from the bottom-left), for GUI.Button.
		internal static readonly Dictionary<int, Vector2> downAt = new Dictionary<int, Vector2>();

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		/// <summary>
		/// Both GetKey and GetKeyDown are true only in the frame after HostKey queued the key,
		/// unlike Unity, where GetKey stays true for as long as the key is held and GetKeyDown is
		/// true only in the frame it went down.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keysNow.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysNow.Contains(key); }
		public static bool GetButtonDown(string buttonName) { return buttonsNow.Contains(buttonName); }
		public static Vector3 acceleration { get { return HostAcceleration; } }
		public static Vector3 mousePosition { get { return lastPointer; } }

		// ---- host side ----
		public static Vector3 HostAcceleration { get; set; }
		public static void HostDown(int finger, float x, float y) { queued.Add(new HostEvent { kind = Ev.Down, finger = finger, pos = new Vector2(x, y) }); }
		public static void HostMove(int finger, float x, float y) { queued.Add(new HostEvent { kind = Ev.Move, finger = finger, pos = new Vector2(x, y) }); }
		public static void HostUp(int finger) { queued.Add(new HostEvent { kind = Ev.Up, finger = finger }); }
		public static void HostKey(KeyCode k) { queuedKeys.Add(k); }
		public static void HostButton(string name) { queuedButtons.Add(name); }
		public static void HostType(string text) { typed += text; }
		public static void HostReset()
		{
			queued.Clear(); live.Clear(); queuedKeys.Clear(); queuedButtons.Clear();
			keysNow.Clear(); buttonsNow.Clear(); current = new Touch[0]; downAt.Clear();
			lastPointer = Vector3.zero; typed = ""; HostAcceleration = Vector3.zero;
		}

		// Called by the host at the start of each frame: applies queued events and sets the phases.
		public static void BeginFrame()
		{
			live.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			var before = new Dictionary<int, Vector2>();
			foreach (var t in live) before[t.fingerId] = t.position;

			// A finger that begins or ends this frame keeps its later events for the next frame.
			var settled = new HashSet<int>();
			var later = new List<HostEvent>();
			foreach (var e in queued)
			{
				if (settled.Contains(e.finger)) { later.Add(e); continue; }
				int i = live.FindIndex(t => t.fingerId == e.finger);
				if (e.kind == Ev.Down)
				{
					if (i >= 0) live.RemoveAt(i);
					// tapCount is always 1 in this stub, unlike Unity, which counts quick repeated
					// taps.
					live.Add(new Touch { fingerId = e.finger, position = e.pos, phase = TouchPhase.Began, tapCount = 1 });
					downAt[e.finger] = e.pos;
					before.Remove(e.finger);
					settled.Add(e.finger);
					lastPointer = e.pos;
				}
				else if (i < 0) continue;
				else if (e.kind == Ev.Move)
				{
					var t = live[i]; t.position = e.pos; live[i] = t;
					lastPointer = e.pos;
				}
				else
				{
					var t = live[i]; t.phase = TouchPhase.Ended; live[i] = t;
					settled.Add(e.finger);
				}
			}
			queued.Clear();
			queued.AddRange(later);

			for (int i = 0; i < live.Count; i++)
			{
				var t = live[i];
				Vector2 prev;
				if (!before.TryGetValue(t.fingerId, out prev)) { t.deltaPosition = Vector2.zero; live[i] = t; continue; }
				t.deltaPosition = t.position - prev;
				t.deltaTime = Time.deltaTime;
				if (t.phase != TouchPhase.Ended)
					t.phase = (t.deltaPosition.x != 0 || t.deltaPosition.y != 0) ? TouchPhase.Moved : TouchPhase.Stationary;
				live[i] = t;
			}
			current = live.ToArray();

			keysNow.Clear(); keysNow.UnionWith(queuedKeys); queuedKeys.Clear();
			buttonsNow.Clear(); buttonsNow.UnionWith(queuedButtons); queuedButtons.Clear();
		}
	}
}
