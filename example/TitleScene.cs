// The title screen (build index Build.TitleIndex): one full-screen picture; game_title sizes it and a touch opens the menu.
using UnityEngine;

public static class TitleScene
{
	public static void Build()
	{
		var title = new GameObject("title").AddComponent<GUITexture>();
		title.texture = new Texture2D(1, 1) { name = "title" };   // the game's title art is not among the placeholders
		title.gameObject.AddComponent<game_title>();
	}
}
