// The example host: plays the game's scenes from commands typed on standard input, one a line (see the README).
// Options: --size WxH (default 800x480), --scene N (default the title), --prefs FILE (default prefs.txt).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Parses the options, fills the scene table, loads the starting scene and runs one frame, then
/// reads standard input a line at a time until it ends or Command returns false, and saves the
/// prefs at the end. Each command either feeds input to the host and then steps one or more frames,
/// or prints what the screen shows, one object's state or the prefs without stepping. Fingers
/// pressed by hold stay in a shared set across commands until release removes them. The scene table
/// and the prefs path must both be set before the first scene loads.
/// </summary>
public static class Program
{
	public const string Commands = "wait S | tap X Y | hold X Y | release [N] | swipe X1 Y1 X2 Y2 [N] | key Escape|Home|Menu | button Jump|Left|Right"
		+ " | type TEXT | tilt X Y Z | show | inspect NAME | prefs | quit   (X Y: screen pixels from the top-left)";
	/// <summary>
	/// Finger ids pressed by hold and not yet released; with 0 and 2 held, the next tap or swipe
	/// uses 1.
	/// </summary>
	static readonly SortedSet<int> held = new SortedSet<int>();

	public static int Main(string[] args)
	{
		// Output such as Time.time.ToString("F2") then uses a dot on any machine locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		int scene = Build.TitleIndex;
		string prefs = "prefs.txt";
		// Options come in name-value pairs; a missing value reads as "", which fails every test
		// and ends with the usage text and exit code 2.
		for (int i = 0; i < args.Length; i += 2)
		{
			string value = i + 1 < args.Length ? args[i + 1] : "";
			// For example "1024x600" gives width 1024 and height 600.
			if (args[i] == "--size" && value.Contains('x')) { Screen.width = int.Parse(value.Split('x')[0]); Screen.height = int.Parse(value.Split('x')[1]); }
			else if (args[i] == "--scene" && int.TryParse(value, out scene)) { }
			else if (args[i] == "--prefs" && value != "") prefs = value;
			else { Console.Error.WriteLine("options: --size WxH  --scene N  --prefs FILE\ncommands: " + Commands); return 2; }
		}
		// Register writes Host.Scenes, which the first LoadScene needs, and the prefs path is set
		// before any scene's code runs.
		Build.Register();
		PlayerPrefs.FilePath = prefs;
		Host.Report = Console.WriteLine;
		// A failure in the first scene is printed, and the command loop still starts.
		try { Host.LoadScene(scene); Host.Step(); }
		catch (Exception e) { Console.Error.WriteLine("error: " + e); }
		string line;
		while ((line = Console.ReadLine()) != null && Command(line, Console.Out)) { }
		PlayerPrefs.Save();
		return 0;
	}

	// Runs one command line; false once the game has quit or the command was quit.
	public static bool Command(string line, TextWriter output)
	{
		// A null separator splits on any whitespace.
		var a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # run no frame.
		if (a.Length == 0 || a[0].StartsWith("#")) return !Host.quit;
		string rest = line.Trim().Substring(a[0].Length).Trim();
		bool ran = false;   // arguments are read before the first frame runs
		// Marks that a frame has run, so the catch can tell errors thrown by the game from bad
		// arguments.
		void Step() { ran = true; Host.Step(); }
		try
		{
			switch (a[0])
			{
				case "wait": { float t = F(a[1]); ran = true; Host.Run(t); break; }
				// Press and release land in separate frames, so the game sees the touch begin and
				// end.
				case "tap": { int f = Free(); Input.HostDown(f, F(a[1]), Y(a[2])); Step(); Input.HostUp(f); Step(); break; }
				// The printed id is what "release N" takes.
				case "hold": { int f = Free(); Input.HostDown(f, F(a[1]), Y(a[2])); held.Add(f); Step(); output.WriteLine("finger " + f); break; }
				case "release":
					// With no N, every held finger is released; ToArray copies the set, since the
					// loop removes from it.
					foreach (int f in a.Length > 1 ? new[] { int.Parse(a[1]) } : held.ToArray()) { Input.HostUp(f); held.Remove(f); }
					Step();
					break;
				case "swipe":
				{
					int f = Free();
					float x1 = F(a[1]), y1 = Y(a[2]), x2 = F(a[3]), y2 = Y(a[4]);
					// For "swipe 0 0 100 0" the finger moves to x 20, 40, 60, 80 and 100, one step
					// a frame, so the swipe takes n + 2 frames.
					int n = a.Length > 5 ? int.Parse(a[5]) : 5;   // moved frames, one a frame
					Input.HostDown(f, x1, y1);
					Step();
					for (int i = 1; i <= n; i++) { Input.HostMove(f, x1 + (x2 - x1) * i / n, y1 + (y2 - y1) * i / n); Step(); }
					Input.HostUp(f);
					Step();
					break;
				}
				case "key": Input.HostKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true)); Step(); break;
				// "jump" becomes "Jump".
				case "button": Input.HostButton(char.ToUpper(a[1][0]) + a[1].Substring(1).ToLower()); Step(); break;
				case "type": Input.HostType(rest); Step(); break;
				case "tilt": Input.HostAcceleration = new Vector3(F(a[1]), F(a[2]), F(a[3])); Step(); break;
				case "show": Show(output); break;
				case "inspect": Inspect(rest, output); break;
				case "prefs": Prefs(output); break;
				case "quit": return false;
				default: output.WriteLine("commands: " + Commands); break;
			}
		}
		catch (Exception e)
		{
			// A parse error before any frame ran is reported as a bad command; other exception
			// types, or any exception after a frame ran, go to standard error.
			if (ran || !(e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is OverflowException))
				Console.Error.WriteLine("error: " + e);   // thrown by the game while playing
			else output.WriteLine("bad command: " + line.Trim() + "\ncommands: " + Commands);
		}
		return !Host.quit;
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
	/// <summary>
	/// Commands count y from the top and Screen from the bottom: at 480 high, 100 becomes 380.
	/// </summary>
	static float Y(string s) { return Screen.height - F(s); }
	static int Free() { int f = 0; while (held.Contains(f)) f++; return f; }

	// What the screen shows: GUI drawn last frame, GUI textures and texts, and what the main camera sees (top-left pixels).
	static void Show(TextWriter o)
	{
		o.WriteLine("scene " + Application.loadedLevel + "  screen " + Screen.width + "x" + Screen.height + "  time " + Time.time.ToString("F2"));
		foreach (var r in GUI.Drawn) o.WriteLine("gui " + r);
		var cam = Camera.main;
		foreach (var go in Host.AllObjects().Where(g => g.active))
		{
			var gt = go.GetComponent<GUITexture>();
			if (gt && gt.enabled)
			{
				var r = gt.GetScreenRect();
				// The rect's bottom edge is turned into a top edge: y = height - r.y - r.height.
				o.WriteLine("guitexture " + PathOf(go) + " [" + r.x.ToString("F0") + "," + (Screen.height - r.y - r.height).ToString("F0") + " "
					+ r.width.ToString("F0") + "x" + r.height.ToString("F0") + "] tex=" + Value(gt.texture) + " alpha=" + gt.color.a.ToString("F2"));
			}
			var text = go.GetComponent<GUIText>();
			if (text && text.enabled) o.WriteLine("guitext " + PathOf(go) + " \"" + text.text + "\"");
			var mesh = go.GetComponent<TextMesh>();
			var rend = go.GetComponent<Renderer>();
			// A text mesh that has a renderer is reported on its renderer line instead, and only
			// when on screen.
			if (mesh && !rend) o.WriteLine("textmesh " + PathOf(go) + " \"" + mesh.text + "\"");
			if (!cam || !rend || !rend.enabled) continue;
			var p = cam.WorldToScreenPoint(go.transform.position);
			// p.z > 0 drops objects behind the camera.
			if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
				o.WriteLine("renderer " + PathOf(go) + " at " + p.x.ToString("F0") + "," + (Screen.height - p.y).ToString("F0")
					+ (mesh ? " text \"" + mesh.text + "\"" : ""));
		}
	}

	// An object's place and each component's public fields.
	static void Inspect(string name, TextWriter o)
	{
		// false sorts first, so an active object wins over inactive ones of the same name.
		var go = Host.AllObjects().Where(g => g.name == name).OrderBy(g => !g.active).FirstOrDefault();
		if (go == null) { o.WriteLine("no object " + name); return; }
		var t = go.transform;
		o.WriteLine(PathOf(go) + (go.active ? "" : " (inactive)") + "  tag " + go.tag + "  layer " + go.layer);
		o.WriteLine("  position " + Value(t.position) + "  rotation " + Value(t.eulerAngles) + "  scale " + Value(t.localScale));
		if (t.childCount > 0) o.WriteLine("  children " + string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name)));
		foreach (var c in go.GetComponents(typeof(Component)))
		{
			if (c is Transform) continue;
			o.WriteLine("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""));
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				o.WriteLine("    " + f.Name + " = " + Value(f.GetValue(c)));
		}
	}

	static void Prefs(TextWriter o) { o.Write(PlayerPrefs.Text()); }

	static string PathOf(GameObject go)
	{
		var p = go.transform.parent;
		return p == null ? go.name : PathOf(p.gameObject) + "/" + go.name;
	}

	static string Value(object v)
	{
		if (v is Material m && m) return "material(" + Value(m.mainTexture) + ", " + m.color + ")";
		if (v is Font font && font) return font.name + " " + Value(font.material);
		// Unity's bool test makes destroyed objects print "null"; unnamed ones print their type.
		if (v is UnityEngine.Object u) return !u ? "null" : u.name != "" ? u.name : "(" + u.GetType().Name + ")";
		if (v == null) return "null";
		if (v is string s) return "\"" + s + "\"";
		if (v is Vector3 x) return "(" + x.x.ToString("0.##") + ", " + x.y.ToString("0.##") + ", " + x.z.ToString("0.##") + ")";
		if (v is GUIStyle st) return "style(" + Value(st.normal.background) + ")";
		// Strings are caught above, so they are not listed as characters; each collection shows at
		// most 30 items, each formatted the same way.
		if (v is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Take(30).Select(Value)) + "]";
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
