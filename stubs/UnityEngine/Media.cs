// Stand-in for Unity's assets and their components: textures, materials, renderers, sound, animation, cameras, Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}
	public class TextAsset : Object { public string text = ""; }
	public class AudioClip : Object { public float length; }

	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; textures = new Dictionary<string, Texture>(source.textures); }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { textures.TryGetValue(propertyName, out var t); return t; }
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		/// <summary>
		/// Both setters ignore propertyName and always change the main texture's offset or scale,
		/// unlike Unity, which sets them for the named property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
	}

	public class Font : Object { public Material material = new Material(); }

	public class Renderer : Component
	{
		public bool enabled = true;
		// The scene's materials; material and materials hand out this object's own copies.
		public Material[] sharedMaterials = { new Material() };
		bool own;
		public Material sharedMaterial { get { return sharedMaterials[0]; } set { sharedMaterials[0] = value; } }
		public Material[] materials
		{
			get
			{
				if (!own) { sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray(); own = true; }
				return sharedMaterials;
			}
			set { sharedMaterials = value; own = true; }
		}
		public Material material { get { return materials[0]; } set { materials[0] = value == null ? null : new Material(value); } }
	}

	public class ParticleEmitter : Component { public bool emit = true; }

	public class AudioListener : Behaviour { public static float volume = 1; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop;
		bool playing;
		// Time since Play; a clip plays until its length has passed.
		public float time;
		public bool isPlaying { get { return playing && (loop || time <= (clip ? clip.length : 0)); } }
		public void Play() { playing = true; time = 0; Host.Report("sound " + (clip ? clip.name : "(none)") + " on " + name); }
		public void Stop() { playing = false; time = 0; }
		internal void Advance(float dt) { if (playing) time += dt * Math.Abs(pitch); if (!isPlaying) playing = false; }
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1;
		public float length = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string clipName = "default";
		string current;
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool isPlaying { get { return current != null; } }
		public bool IsPlaying(string name) { return current == name; }
		public void CrossFade(string name) { current = this[name].name; }
		/// <summary>
		/// fadeLength is ignored: the named state becomes current at once, with none of Unity's
		/// blending.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { CrossFade(name); }
		public bool Play() { return Play(clipName); }
		/// <summary>
		/// Always returns true, even when no clip by that name exists, unlike Unity, which returns
		/// false when nothing can be played.
		/// </summary>
		public bool Play(string name) { this[name].time = 0; current = name; return true; }
		public void Stop() { current = null; }
		internal void Advance(float dt) { if (current != null) this[current].time += dt * this[current].speed; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public int cullingMask = -1;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				foreach (var o in Host.AllObjects())
					if (o.tag == "MainCamera" && o.active && o.camera && o.camera.enabled) return o.camera;
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }

		float Aspect { get { return (float)Screen.width / Screen.height; } }
		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }

		// A ray from the camera through a screen point (pixels from the bottom-left).
		public Ray ScreenPointToRay(Vector3 p)
		{
			float x = (p.x / Screen.width * 2 - 1) * Tan * Aspect, y = (p.y / Screen.height * 2 - 1) * Tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}

		// Pixels from the bottom-left, z the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			var v = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			if (v.z <= 0) return new Vector3(0, 0, v.z);
			return new Vector3((v.x / v.z / (Tan * Aspect) + 1) / 2 * Screen.width, (v.y / v.z / Tan + 1) / 2 * Screen.height, v.z);
		}
	}

	public static class Resources
	{
		// Where the placeholder assets lie: Resources/<path>.<extension>.
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static Dictionary<string, string> files;
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (files == null)
				files = Directory.Exists(Root) ? Directory.GetFiles(Root, "*", SearchOption.AllDirectories)
					.GroupBy(f => Key(Path.GetRelativePath(Root, f))).ToDictionary(g => g.Key, g => g.First()) : new Dictionary<string, string>();
			var key = path.ToLowerInvariant();
			if (loaded.TryGetValue(key, out var asset) && asset) return asset;
			if (!files.TryGetValue(key, out var file)) return null;
			var name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				// Every .png gives a 1 by 1 texture and every .wav a clip of length zero, whatever
				// the file holds, unlike Unity, which takes size and length from the asset.
				case ".png": asset = new Texture2D(1, 1); break;
				case ".wav": asset = new AudioClip(); break;
				case ".ttf": asset = new Font(); break;
				case ".mat": asset = new Material(); break;
				case ".guiskin": asset = new GUISkin(); break;
				case ".prefab": asset = Host.Prefab(new GameObject(name)); break;
				default: asset = new TextAsset { text = File.ReadAllText(file) }; break;
			}
			asset.name = name;
			return loaded[key] = asset;
		}
		public static Object Load(string path, Type type)
		{
			var asset = Load(path);
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		static string Key(string relative)
		{
			relative = relative.Replace('\\', '/');
			return relative.Substring(0, relative.Length - Path.GetExtension(relative).Length).ToLowerInvariant();
		}
	}
}

