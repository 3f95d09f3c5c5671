// Scene Loading: the loading screen before the AR scene, one object with Loading (its
// Loading_Canvas* fields are not used by the script and stay empty).
using UnityEngine;

public static partial class Scenes
{
	public static void Loading() => new GameObject("Loading").AddComponent<Loading>();
}
