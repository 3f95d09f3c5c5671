// Scene globalevent, the event scene: the creatures' root (background sound, TouchInteractionScript)
// holding a creature for each GlobalScript_1_N (the one saved as TargetNum shows), GUI_base with the
// click sound and EventbuttonScript (its button goes back through eventTOsmart), and the guide, whose
// event_wait clip plays automatically from the start; the hint boxes show while it plays.
using System;
using UnityEngine;

public static partial class Scenes
{
	public static void globalevent()
	{
		var root = new GameObject("Creatures");
		root.AddComponent<AudioSource>().clip = Sound("Sound/background");
		for (int n = 1; n <= 50; n++)
		{
			var type = Type.GetType("GlobalScript_1_" + n + ", Game");
			if (type == null) continue;
			var creature = new GameObject("creature" + n);
			creature.transform.parent = root.transform;
			AddCreatureScript(creature, type, n);
			var animation = creature.AddComponent<Animation>();
			animation.AddClip("wait");
			if (n == 40) animation.AddClip("roar");
			creature.AddComponent<AudioSource>();
			creature.AddComponent<Renderer>();
			creature.AddComponent<Collider>();
		}

		var guiBase = new GameObject("GUI_base") { tag = "GUI_base" };
		guiBase.AddComponent<AudioSource>().clip = Sound("Sound/click");
		guiBase.AddComponent<EventbuttonScript>();
		var guide = new GameObject("Guide");
		guide.AddComponent<Animation>().AddClip("event_wait");
		guide.animation.Play("event_wait");
		root.AddComponent<TouchInteractionScript>().gameObj = guide;
	}
}
