// Scene smartTOevent: the loading screen before the event scene, one object with button1 (its
// Loading_Canvas* fields are not used by the script and stay empty).
using UnityEngine;

public static partial class Scenes
{
	public static void smartTOevent() => new GameObject("button1").AddComponent<button1>();
}
