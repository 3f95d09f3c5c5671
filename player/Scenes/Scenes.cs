// The scenes, built in code as the engine would load them: one file a scene, each a public static
// method named after the scene that Application.LoadLevel asks for.
using UnityEngine;

public static partial class Scenes
{
	/// A texture the scene's inspector would hand to a script, from src/Resources.
	internal static Texture2D Texture(string path) => (Texture2D)Resources.Load(path, typeof(Texture2D));

	/// A sound the scene's inspector would hand to an AudioSource, from src/Resources.
	internal static AudioClip Sound(string path) => (AudioClip)Resources.Load(path, typeof(AudioClip));
}
