// Scene globalsmart, the AR scene: 50 cards (tag Target, found and lost by track N / lose N), each
// with its creature (tag Target1), the tracker check, the menu bar (GUI_base), the replay/help/home
// overlay (GUI_event), the joystick, the scan animation, the main camera and the light with their
// ScreenMode poses, and the entrance particles.
using System;
using UnityEngine;
using Vuforia;

public static partial class Scenes
{
	/// <summary>
	/// Builds the AR scene. The creatures array is sized 51 so that index n holds creatureN, and
	/// slot 0 stays empty.
	/// </summary>
	public static void globalsmart()
	{
		// CheckMarkerScript scans the objects tagged Target in every Update.
		new GameObject("TrackerCheck") { tag = "TrackerCheck" }.AddComponent<CheckMarkerScript>();

		var creatures = new GameObject[51];
		for (int n = 1; n <= 50; n++)
		{
			// The name cardN is what Commands' track and lose look up. The Target tag is what
			// CheckMarkerScript scans.
			var card = new GameObject("card" + n) { tag = "Target" };
			card.AddComponent<TrackableBehaviour>();
			// CheckMarkerScript reports pageID n as the found content once this card is tracked.
			card.AddComponent<DefaultTrackableEventHandler>().pageID = n;
			card.AddComponent<AudioSource>().clip = Sound("Sound/background");

			var creature = creatures[n] = new GameObject("creature" + n) { tag = "Target1" };
			creature.transform.parent = card.transform;
			// The type is found by name, and it receives ContentID n and the creature sound
			// folder.
			AddCreatureScript(creature, Type.GetType("GlobalScript_" + n + ", Game"), n);
			creature.AddComponent<ContentIDScript>().ContentID = n;
			var animation = creature.AddComponent<Animation>();
			foreach (var clip in new[] { "enter", "wait", "walk", "roar", "eat", "size" }) animation.AddClip(clip);
			creature.AddComponent<AudioSource>();
			// The renderer and collider start off. The card's handler switches on every renderer
			// and collider beneath it when the card is found, and until then Raycast cannot hit
			// the creature.
			creature.AddComponent<Renderer>().enabled = false;
			creature.AddComponent<Collider>().enabled = false;
			// WalkScriptN (where the game has one) and its two footstep effects under the creature.
			if (Type.GetType("WalkScript" + n + ", Game") is Type walk)
			{
				// The walk script gets the same ContentID and sound folder.
				var walker = AddCreatureScript(creature, walk, n);
				var feet = new GameObject[2];
				for (int i = 0; i < 2; i++)
				{
					feet[i] = new GameObject("creature" + n + "foot" + (i + 1));
					feet[i].transform.parent = creature.transform;
					feet[i].AddComponent<Animation>();
					// The footsteps sit under the card too, so finding and losing the card
					// switches them as well.
					feet[i].AddComponent<Renderer>().enabled = false;
				}
				walk.GetField("footEffect").SetValue(walker, feet);
			}
		}

		var guiBase = new GameObject("GUI_base") { tag = "GUI_base" };
		guiBase.AddComponent<AudioSource>().clip = Sound("Sound/click");
		guiBase.AddComponent<BasebuttonScript>();
		var guiEvent = new GameObject("GUI_event") { tag = "GUI_event" };
		guiEvent.AddComponent<AudioSource>().clip = Sound("Sound/click");
		guiEvent.AddComponent<Help_ExitScript>();

		var joyStick = new GameObject("JoyStick") { tag = "JoyStick" }.AddComponent<JoyStickScript>();
		// The fields Target1 to Target50 are set by reflection, each to the creature of the same
		// number.
		for (int n = 1; n <= 50; n++) typeof(JoyStickScript).GetField("Target" + n).SetValue(joyStick, creatures[n]);

		var scan = new GameObject("Scan") { tag = "Scan" };
		scan.AddComponent<Animation>().AddClip("ani01");
		var frame = new GameObject("ScanFrame");
		frame.transform.parent = scan.transform;
		frame.AddComponent<Renderer>();

		Pose(new GameObject("ScreenMode") { tag = "ScreenMode" }, new Vector3(0, 0, -500), Vector3.zero);
		Pose(new GameObject("ScreenMode_Light") { tag = "ScreenMode_Light" }, new Vector3(0, 0, -400), Vector3.zero);
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		// The camera sits at height 300, 300 back, tilted 45 degrees down.
		Pose(camera, new Vector3(0, 300, -300), new Vector3(45, 0, 0));
		camera.AddComponent<Camera>();
		camera.AddComponent<ResetPosition>();
		var light = new GameObject("Light");
		Pose(light, new Vector3(0, 500, 0), new Vector3(50, 330, 0));
		light.AddComponent<ResetPositionLight>();

		var particle = new GameObject("EnterParticle");
		particle.AddComponent<AudioSource>().clip = Sound("Sound/particle");
		for (int i = 1; i <= 2; i++)
		{
			var system = new GameObject("Particles" + i);
			system.transform.parent = particle.transform;
			system.AddComponent<ParticleSystem>();
			system.AddComponent<Renderer>();
		}
		particle.AddComponent<EnterParticle>();
	}

	/// <summary>
	/// The position is set before the rotation, and the two do not affect each other.
	/// </summary>
	static void Pose(GameObject o, Vector3 position, Vector3 euler)
	{
		o.transform.position = position;
		o.transform.eulerAngles = euler;
	}
}
