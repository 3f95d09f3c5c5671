// The player's commands (see README): each input command runs the frames it needs.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Vuforia;

/// <summary>
/// Turns each text line into input for the engine: an input command sets mouse, touch or tracker
/// state and then runs the frames that let scripts see it, while pref, screen and show run no
/// frame.
/// </summary>
public static class Commands
{
	/// Registers every scene of Scenes and starts in Intro.
	public static void Start()
	{
		Engine.Reset();
		// Only public static methods with no parameters become scenes, keyed by method name, so
		// "globalsmart" runs Scenes.globalsmart; the internal and private helpers are not picked
		// up. Each loop pass captures its own method, so every lambda invokes the right one.
		foreach (var method in typeof(Scenes).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(m => m.GetParameters().Length == 0))
			Engine.Scenes[method.Name] = () => method.Invoke(null, null);
		// Run loads the scene and then advances one frame, so the first command already sees Intro
		// after a frame.
		Run("Intro");
	}

	static void Run(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	/// <summary>
	/// A count of zero or less runs no frame.
	/// </summary>
	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	/// <summary>
	/// Parsing with the invariant culture means "1.5" reads the same on every locale. Bad text
	/// throws FormatException, and Program prints that as "? message".
	/// </summary>
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>
	/// The deltas default to zero, which is what the Began and Ended touches use.
	/// </summary>
	static Touch Finger(int id, float x, float y, TouchPhase phase, float dx = 0, float dy = 0) =>
		new Touch { fingerId = id, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), phase = phase };

	public static void Execute(string line)
	{
		// A null separator splits on any whitespace, so runs of spaces or tabs count as one break.
		// A missing argument later throws IndexOutOfRangeException, which Program reports.
		var a = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0 || a[0].StartsWith("#")) return;
		switch (a[0])
		{
			case "scene": Run(a[1]); break;
			case "frames": Frames(int.Parse(a[1])); break;
			// This converts seconds to frames with banker's rounding. With 0.02 s a frame, "wait
			// 0.5" runs 25 frames, and 0.05 s rounds 2.5 down to 2.
			case "wait": Frames((int)Math.Round(F(a[1]) / Engine.FrameTime)); break;
			// The press frame and the release frame are separate, so scripts see the button down
			// at the point and then see it up.
			case "click":
				Input.SetMouse(F(a[1]), F(a[2]), true);
				Engine.Frame();
				Input.SetMouse(false);
				Engine.Frame();
				break;
			case "press":
			// Move keeps the button held at the new point, so it can follow press to form a mouse
			// drag.
			case "move":
				Input.SetMouse(F(a[1]), F(a[2]), true);
				Engine.Frame();
				break;
			case "release":
				Input.SetMouse(false);
				Engine.Frame();
				break;
			case "tap":
				Input.SetTouches(Finger(0, F(a[1]), F(a[2]), TouchPhase.Began));
				Engine.Frame();
				Input.SetTouches(Finger(0, F(a[1]), F(a[2]), TouchPhase.Ended));
				Engine.Frame();
				break;
			// Three frames run: Began, Moved with the whole offset as delta, and Ended. "drag 100
			// 100 300 150" moves by (200, 50).
			case "drag":
			{
				float x1 = F(a[1]), y1 = F(a[2]), x2 = F(a[3]), y2 = F(a[4]);
				Input.SetTouches(Finger(0, x1, y1, TouchPhase.Began));
				Engine.Frame();
				Input.SetTouches(Finger(0, x2, y2, TouchPhase.Moved, x2 - x1, y2 - y1));
				Engine.Frame();
				Input.SetTouches(Finger(0, x2, y2, TouchPhase.Ended));
				Engine.Frame();
				break;
			}
			case "pinch":
			{
				// The arguments are full finger spans, and each is halved around the screen centre
				// (500, 300). "pinch 100 300" puts the fingers at x 450/550 and then 350/650, with
				// x deltas of -100 and +100.
				float d1 = F(a[1]) / 2, d2 = F(a[2]) / 2, cx = Screen.width / 2f, cy = Screen.height / 2f;
				Input.SetTouches(Finger(0, cx - d1, cy, TouchPhase.Began), Finger(1, cx + d1, cy, TouchPhase.Began));
				Engine.Frame();
				Input.SetTouches(Finger(0, cx - d2, cy, TouchPhase.Moved, d1 - d2), Finger(1, cx + d2, cy, TouchPhase.Moved, d2 - d1));
				Engine.Frame();
				Input.SetTouches(Finger(0, cx - d2, cy, TouchPhase.Ended), Finger(1, cx + d2, cy, TouchPhase.Ended));
				Engine.Frame();
				break;
			}
			case "track":
			case "lose":
				// Track reports TRACKED and lose reports NOT_FOUND to cardN of the current scene.
				// A scene without that card throws ArgumentException.
				Card(int.Parse(a[1])).OnTrackerUpdate(a[0] == "track" ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
				Engine.Frame();
				break;
			// The value is the remaining words joined by single spaces, and it is empty when none
			// are given. No frame runs.
			case "pref": PlayerPrefs.SetString(a[1], string.Join(" ", a.Skip(2))); break;
			case "screen": ShowScreen(); break;
			case "show": Show(string.Join(" ", a.Skip(1))); break;
			// An unknown word only prints a message and throws nothing, so the input keeps going.
			default: Engine.Print("? unknown command " + a[0]); break;
		}
	}

	/// <summary>
	/// Objects without a TrackableBehaviour give null and are skipped. The first one named exactly
	/// cardN wins.
	/// </summary>
	static TrackableBehaviour Card(int n) =>
		Engine.Objects.Select(o => o.GetComponent<TrackableBehaviour>()).FirstOrDefault(t => t != null && t.name == "card" + n)
		?? throw new ArgumentException("no card " + n + " in this scene");

	static void ShowScreen()
	{
		foreach (var d in GUI.Drawn) Engine.Print("  " + d);
		if (UnityEngine.UI.Selectable.current != null) Engine.Print("  selected " + UnityEngine.UI.Selectable.current.name);
	}

	static void Show(string name)
	{
		// Matching is by exact name, and the first match wins.
		var go = Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
		var t = go.transform;
		Engine.Print($"  {name}: {(go.activeInHierarchy ? "active" : "inactive")} position {t.position} rotation {t.eulerAngles} scale {t.localScale}");
		// Inactive children are included, and the list prints one on or off per renderer in order.
		var renderers = go.GetComponentsInChildren<Renderer>(true);
		if (renderers.Length > 0) Engine.Print("  renderers " + string.Join(" ", renderers.Select(r => r.enabled ? "on" : "off")));
		if (go.GetComponent<UnityEngine.UI.Image>() is UnityEngine.UI.Image image) Engine.Print("  sprite " + (image.sprite?.texture.path ?? "-"));
		var anim = go.animation;
		// A dash means the object has the component but nothing is playing.
		if (anim != null) Engine.Print("  animation " + (anim.isPlaying ? string.Join(" ", anim.Playing()) : "-"));
		var audio = go.audio;
		if (audio != null) Engine.Print("  sound " + (audio.isPlaying ? audio.clip.name + (audio.loop ? " (loop)" : "") : "-"));
	}
}
