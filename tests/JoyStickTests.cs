/*
 * Checks the joystick pad in the AR scene through its drawn labels and through JoyStickScript's
 * JoyState, MoveAngle and MoveLength. The tests cover pressing inside the pad, dragging past its
 * rim, releasing, the creature's walk while the pad is held, and when the pad is grey or not
 * drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JoyStickTests
{
	// The pad (1000x600 screen): centre (150, 510), knob 60 wide, rim 52.5 from the centre.
	const string Centre = "label (120, 480, 60, 60) Images/GUI/JoyMain";

	/// <summary>
	/// Looks the script up on the object named JoyStick, each time it is read.
	/// </summary>
	static JoyStickScript Stick => Engine.Objects.First(o => o.name == "JoyStick").GetComponent<JoyStickScript>();

	/// <summary>
	/// Worked case for the first row: a press 20 right and 20 up is sqrt(800) = 28.28 from the
	/// centre at 45 degrees in state 1. Moving three times as far puts the point 84.85 out, so the
	/// knob stops at 52.5 along the same line: 150 + 52.5 cos 45 - 30 = 157.1 and 510 - 37.1 - 30 =
	/// 442.9 for its top left corner.
	/// </summary>
	[Theory]
	[InlineData(20, -20, 1, 45, "157.1, 442.9")]
	[InlineData(-20, -20, 2, 135, "82.9, 442.9")]
	[InlineData(-20, 20, 3, 225, "82.9, 517.1")]
	[InlineData(20, 20, 4, 315, "157.1, 517.1")]
	public void APressInsideThePadMovesTheKnobADragPastTheRimKeepsItThereAndTheReleaseRecentresIt(int dx, int dy, int state, float angle, string rim)
	{
		using var p = new TestPlayer();
		// Forty frames let the entrance end, so the knob is drawn as JoyMainA.
		Assert.Contains(Centre + "A", p.Start().Run("scene globalsmart", "track 7", "frames 40", "screen"));
		Assert.Contains("label (75, 435, 150, 150) Images/GUI/JoyBg", p.Run("press " + (150 + dx) + " " + (510 + dy), "frames 1", "screen"));
		Assert.Contains($"label ({120 + dx}, {480 + dy}, 60, 60) Images/GUI/JoyMainD", p.Output);
		StickIs(state, angle, 28.28f);
		Assert.Contains($"label ({rim}, 60, 60) Images/GUI/JoyMainD", p.Run("move " + (150 + 3 * dx) + " " + (510 + 3 * dy), "screen"));
		StickIs(state, angle, 52.5f);
		// Release puts the knob back in the centre and sets MoveLength to 0.
		Assert.Contains(Centre + "A", p.Run("release", "frames 1", "screen"));
		Assert.Equal(0, Stick.MoveLength);
	}

	static void StickIs(int state, float angle, float length)
	{
		Assert.Equal(state, Stick.JoyState);
		Assert.Equal(angle, Stick.MoveAngle, 0.01f);
		Assert.Equal(length, Stick.MoveLength, 0.01f);
	}

	[Fact]
	public void WhileHeldTheCreatureTurnsAtMost8DegreesAFrameAndWalksThenWaitsAfterTheRelease()
	{
		using var p = new TestPlayer();
		p.Start().Run("scene globalsmart", "track 3", "frames 40");
		// The press at 45 degrees starts walk with its looped sound.
		var output = p.Run("press 170 490", "frames 2", "show creature3");
		Assert.Contains("creature3: active position (-0.03, 0.00, -0.01) rotation (0.00, 254.00, 0.00)", output);
		Assert.Contains("anim creature3 walk", output);
		Assert.Contains("sound creature3 2_walk (loop)", output);
		// The heading goes from 254 to 225 between the second and sixth frames, 29 degrees in four
		// frames, within 8 a frame.
		Assert.Contains("creature3: active position (-0.07, 0.00, -0.04) rotation (0.00, 225.00, 0.00)", p.Run("frames 4", "show creature3"));
		// After release the creature goes back to its looped wait.
		output = p.Run("release", "frames 1", "show creature3");
		Assert.Contains("anim creature3 wait", output);
		Assert.Contains("  sound 1_wait (loop)", output);
	}

	[Theory]
	[InlineData(3, 745, "roar")]
	[InlineData(3, 645, "eat")]
	[InlineData(22, 745, "size")]
	public void ThePadIsGreyWhileTheCreatureEntersOrActs(int card, int button, string clip)
	{
		const string Grey = "label (75, 435, 150, 150) Images/GUI/JoyHide";
		using var p = new TestPlayer();
		// Right after the find the entrance plays, so the pad is grey; forty frames later it is
		// not.
		Assert.Contains(Grey, p.Start().Run("scene globalsmart", "track " + card, "screen"));
		Assert.DoesNotContain(Grey, p.Run("frames 40", "screen"));
		// During the action the pad is grey again and no knob is drawn.
		var output = p.Run("click " + button + " 545", "frames 3", "screen");
		Assert.Contains($"anim creature{card} {clip}", output);
		Assert.Contains(Grey, output);
		Assert.DoesNotContain("JoyMain", output);
	}

	[Fact]
	public void ThePadIsNotDrawnWhileHelpOrThePhotoIsOpen()
	{
		using var p = new TestPlayer();
		p.Start().Run("scene globalsmart", "track 3", "frames 40");
		// click 880 50 opens help and hides the pad, click 925 75 closes help and brings it back,
		// and the camera click at 945 545 hides it again.
		Assert.DoesNotContain("Images/GUI/Joy", p.Run("click 880 50", "screen"));
		Assert.Contains("Images/GUI/JoyBg", p.Run("click 925 75", "frames 1", "screen"));
		Assert.DoesNotContain("Images/GUI/Joy", p.Run("click 945 545", "screen"));
	}
}
