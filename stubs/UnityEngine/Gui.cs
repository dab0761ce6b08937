// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUISkin, GUIContent, GUIUtility) and the GUIElement components (GUITexture, GUIText, TextMesh).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
		public Font font;
		public TextAnchor alignment;
	}

	public class GUIContent
	{
		public string text = "";
		public Texture image;
		public string tooltip = "";
		public GUIContent() { }
		public GUIContent(string text) { this.text = text; }
		public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
		public GUIContent(Texture image) { this.image = image; }
	}

	public class GUISkin : ScriptableObject
	{
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle textArea = new GUIStyle();
	}

	// One drawn control as the host sees it: Rect is in screen pixels from the top-left, cut to what is visible.
	public class GUIRecord
	{
		public string Kind, Text, Image, Tooltip;
		public Rect Rect;
		public override string ToString()
		{
			return Kind + " [" + Rect.x + "," + Rect.y + " " + Rect.width + "x" + Rect.height + "]"
				+ (string.IsNullOrEmpty(Text) ? "" : " \"" + Text.Replace("\n", "\\n") + "\"")
				+ (Image == null ? "" : " img=" + Image) + (string.IsNullOrEmpty(Tooltip) ? "" : " tip=" + Tooltip);
		}
	}

	public static class GUIUtility
	{
		// Scales about a pivot (in the current group's coordinates) on top of the current GUI matrix.
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
		{
			float px = pivotPoint.x + GUI.offset.x, py = pivotPoint.y + GUI.offset.y;
			GUI.tx = px + scale.x * (GUI.tx - px); GUI.ty = py + scale.y * (GUI.ty - py);
			GUI.sx *= scale.x; GUI.sy *= scale.y;
		}
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin { name = "DefaultSkin" };
		static GUISkin currentSkin;
		// GUI matrix as scale then translation: screen = (sx * x + tx, sy * y + ty).
		internal static float sx = 1, sy = 1, tx, ty;
		internal static Vector2 offset;
		static Rect? clip;
		static readonly Stack<KeyValuePair<Vector2, Rect?>> groups = new Stack<KeyValuePair<Vector2, Rect?>>();
		static readonly HashSet<int> tapsTaken = new HashSet<int>();

		public static List<GUIRecord> Drawn = new List<GUIRecord>();
		public static string tooltip { get; set; } = "";
		public static GUISkin skin { get { return currentSkin ? currentSkin : defaultSkin; } set { currentSkin = value; } }

		// Host: once per frame before the OnGUI phase.
		public static void BeginFrame() { Drawn.Clear(); tapsTaken.Clear(); }
		// Host: before each script's OnGUI call.
		public static void BeginOnGUI()
		{
			sx = sy = 1; tx = ty = 0; offset = Vector2.zero; clip = null; groups.Clear();
			tooltip = ""; currentSkin = null;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(new KeyValuePair<Vector2, Rect?>(offset, clip));
			var abs = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			clip = clip.HasValue ? Intersect(clip.Value, abs) : abs;
			offset = new Vector2(abs.x, abs.y);
		}
		public static void EndGroup()
		{
			if (groups.Count == 0) return;
			var g = groups.Pop(); offset = g.Key; clip = g.Value;
		}

		public static void Box(Rect position, string text) { Box(position, new GUIContent(text), skin.box); }
		public static void Box(Rect position, string text, GUIStyle style) { Box(position, new GUIContent(text), style); }
		public static void Box(Rect position, Texture image) { Box(position, new GUIContent(image), skin.box); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Box(position, new GUIContent(image), style); }
		public static void Box(Rect position, GUIContent content) { Box(position, content, skin.box); }
		public static void Box(Rect position, GUIContent content, GUIStyle style) { Draw("Box", position, content, style); }

		public static void Label(Rect position, string text) { Label(position, text, skin.label); }
		public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, new GUIContent(text), style); }

		public static bool Button(Rect position, string text) { return Button(position, new GUIContent(text), skin.button); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, new GUIContent(text), style); }
		public static bool Button(Rect position, Texture image) { return Button(position, new GUIContent(image), skin.button); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, new GUIContent(image), style); }
		public static bool Button(Rect position, GUIContent content) { return Button(position, content, skin.button); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			var r = Draw("Button", position, content, style);
			if (r == null) return false;
			foreach (var t in Input.touches)
			{
				// A click needs the finger to have gone down inside the button as well as lift inside it.
				if (t.phase != TouchPhase.Ended || tapsTaken.Contains(t.fingerId) || !Contains(r.Rect, t.position) || !Contains(r.Rect, Input.downAt[t.fingerId])) continue;
				tapsTaken.Add(t.fingerId);
				return true;
			}
			return false;
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0)
		{
			// scaleMode, alphaBlend and imageAspect are ignored in this stub, which only records
			// the texture's name at the given rect; in Unity they set how the image fits and
			// blends.
			if (image) Draw("Texture", position, new GUIContent(image), null);
		}

		// Returns the text plus whatever the host typed since the last TextArea, cut at maxLength.
		public static string TextArea(Rect position, string text, int maxLength)
		{
			// Typed text is appended whether or not this area has focus, unlike Unity, where only
			// the focused text control takes keyboard input.
			string result = (text ?? "") + Input.typed;
			Input.typed = "";
			if (maxLength >= 0 && result.Length > maxLength) result = result.Substring(0, maxLength);
			Draw("TextArea", position, new GUIContent(result), skin.textArea);
			return result;
		}

		// Records a control at its visible screen rect (null when nothing of it shows) and updates the tooltip.
		static GUIRecord Draw(string kind, Rect position, GUIContent content, GUIStyle style)
		{
			var abs = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			if (clip.HasValue) abs = Intersect(abs, clip.Value);
			if (abs.width <= 0 || abs.height <= 0) return null;
			// Nothing is drawn here. A control only becomes a GUIRecord in Drawn, and one that is
			// clipped away or off screen is left out. The style only lends its normal background's
			// name, while Unity also lays out and renders with it.
			var screen = Intersect(new Rect(sx * abs.x + tx, sy * abs.y + ty, sx * abs.width, sy * abs.height), new Rect(0, 0, Screen.width, Screen.height));
			if (screen.width <= 0 || screen.height <= 0) return null;
			string img = content.image ? content.image.name
				: style != null && style.normal.background ? style.normal.background.name : null;
			var rec = new GUIRecord { Kind = kind, Rect = screen, Text = content.text ?? "", Image = img, Tooltip = content.tooltip ?? "" };
			Drawn.Add(rec);
			if (!string.IsNullOrEmpty(rec.Tooltip) && Input.touchCount > 0 && Contains(screen, Input.GetTouch(0).position))
				tooltip = rec.Tooltip;
			return rec;
		}

		// A bottom-left touch point inside a top-left screen rect.
		static bool Contains(Rect r, Vector2 touch) { return r.Contains(new Vector2(touch.x, Screen.height - touch.y)); }

		static Rect Intersect(Rect a, Rect b)
		{
			float x0 = Math.Max(a.x, b.x), y0 = Math.Max(a.y, b.y);
			float x1 = Math.Min(a.x + a.width, b.x + b.width), y1 = Math.Min(a.y + a.height, b.y + b.height);
			return new Rect(x0, y0, Math.Max(0, x1 - x0), Math.Max(0, y1 - y0));
		}
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// Screen rectangle in pixels from the bottom-left corner.
		public Rect GetScreenRect()
		{
			var p = transform.position;
			// The transform's scale is ignored in this stub; in Unity a GUITexture's size also
			// gains localScale times the screen size, with pixelInset added on top.
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition)
		{
			return enabled && gameObject.active && GetScreenRect().Contains(screenPosition);
		}
		public bool HitTest(Vector2 screenPosition) { return HitTest((Vector3)screenPosition); }
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Font font = new Font { name = "DefaultFont" };
		public Material material;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
}
