// The scenes, built in code as the engine would load them: one file a scene, each a public static
// method named after the scene that Application.LoadLevel asks for.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// A texture the scene's inspector would hand to a script, from src/Resources.
	internal static Texture2D Texture(string path) => (Texture2D)Resources.Load(path, typeof(Texture2D));

	/// A sound the scene's inspector would hand to an AudioSource, from src/Resources.
	internal static AudioClip Sound(string path) => (AudioClip)Resources.Load(path, typeof(AudioClip));

	/// Adds a creature's script with its inspector values: the content number and the sounds' folder.
	internal static Component AddCreatureScript(GameObject creature, Type type, int contentID)
	{
		var script = creature.AddComponent(type);
		type.GetField("ContentID").SetValue(script, contentID);
		type.GetField("audio_path").SetValue(script, "Sound/Creature");
		return script;
	}
}
