// Scene Menu: the main camera, the Start, Language and Help objects (colliders on screen), the title
// with Menu_Animation (ani01) and the object with Menu_Button (start, language, help and its click).
using UnityEngine;

public static partial class Scenes
{
	public static void Menu()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		foreach (var (tag, rect) in new[] { ("Start", new Rect(400, 200, 200, 120)), ("Language", new Rect(250, 420, 200, 100)), ("Help", new Rect(550, 420, 200, 100)) })
			new GameObject(tag) { tag = tag }.AddComponent<Collider>().screenRect = rect;
		var title = new GameObject("Title");
		title.AddComponent<Animation>().AddClip("ani01");
		title.AddComponent<Menu_Animation>();
		var menu = new GameObject("MenuButton");
		var animation = menu.AddComponent<Animation>();
		foreach (var clip in new[] { "start", "language", "help" }) animation.AddClip(clip);
		menu.AddComponent<AudioSource>().clip = Sound("Sound/click");
		menu.AddComponent<Menu_Button>();
	}
}
