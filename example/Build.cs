// Small helpers that the example's scene builders share: they do what the Unity editor and its scene files would.
using UnityEngine;

public static class Build
{
	public const int TitleIndex = 21;

	// Registers every scene by build index: the title, the menu (0) and the levels (1 to 20).
	public static void Register()
	{
		Host.Scenes[TitleIndex] = TitleScene.Build;
		Host.Scenes[0] = MenuScene.Build;
		for (int i = 1; i <= 20; i++) { int level = i; Host.Scenes[i] = () => LevelScene.Build(level); }
	}

	public static GameObject Obj(string name, Vector3 position, Transform parent = null, string tag = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		go.transform.position = position;
		if (tag != null) go.tag = tag;
		return go;
	}

	// A box: a collider of the given size, solid or a trigger, and a renderer unless told not to.
	public static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger = false, Transform parent = null, bool visible = true)
	{
		var go = Obj(name, position, parent);
		var c = go.AddComponent<BoxCollider>();
		c.size = size;
		c.isTrigger = trigger;
		if (visible) go.AddComponent<Renderer>();
		return go;
	}

	// A GUITexture at a screen point given as fractions, with its pixel inset and texture asset.
	public static GUITexture GuiTexture(string name, float x, float y, Rect inset, string texture)
	{
		var go = Obj(name, new Vector3(x, y, 0));
		var g = go.AddComponent<GUITexture>();
		g.pixelInset = inset;
		g.texture = Resources.Load(texture) as Texture;
		return g;
	}

	public static AudioSource Audio(GameObject go) { return go.AddComponent<AudioSource>(); }
	public static Texture Tex(string path) { return Resources.Load(path) as Texture; }
	public static GameObject Prefab(GameObject go) { return Host.Prefab(go); }
}
