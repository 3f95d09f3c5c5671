// Scene eventTOsmart: the loading screen back to the AR scene, one object with button2 (its
// Loading_Canvas* fields are not used by the script and stay empty).
using UnityEngine;

public static partial class Scenes
{
	public static void eventTOsmart() => new GameObject("button2").AddComponent<button2>();
}
