/*
 * Covers the globalevent scene, reached from the AR scene's event button with the found card
 * number saved as TargetNum. The creature is shown alone with its wait voice and a looped
 * background sound; drags turn the Creatures root, pinches step its scale, and hint boxes show
 * while the Guide's event_wait plays. The event scene's own button plays a click and goes back
 * through eventTOsmart.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class EventTests
{
	/// <summary>
	/// Loads globalevent directly with card 7 as the target; the caller owns the returned player
	/// and disposes it.
	/// </summary>
	static TestPlayer EventScene()
	{
		var p = new TestPlayer();
		p.Start().Run("pref TargetNum 7", "scene globalevent");
		return p;
	}

	[Theory]
	[InlineData(7, "wait")]
	[InlineData(40, "roar")]
	public void TheEventButtonShowsTheFoundCreatureAloneWithItsVoiceAndTheBackground(int n, string clip)
	{
		using var p = new TestPlayer();
		// click 845 545 hits the event slot (800 to 890); it saves the card number as TargetNum
		// and starts the smartTOevent transition.
		var output = p.Start().Run("scene globalsmart", "track " + n, "wait 3", "click 845 545");
		Assert.Equal(n, PlayerPrefs.GetInt("TargetNum"));
		Assert.Contains("scene smartTOevent", output);
		output = p.Run("frames 5", "show creature" + n, "show Creatures");
		// Cuts the log at the globalevent load so only that scene's lines are checked.
		var events = output.Substring(output.IndexOf("scene globalevent\n"));
		// Exactly two creature lines are expected: the card's clip and the looped wait sound.
		Assert.Equal(new[] { "anim creature" + n + " " + clip, "sound creature" + n + " 1_wait (loop)" },
			Regex.Matches(events, @"(anim|sound) creature\d+ .*").Select(m => m.Value));
		Assert.Contains("sound Creatures background (loop)", events);
		Assert.Contains("renderers on\n  animation " + clip + "\n  sound 1_wait (loop)", output);
		// Only one renderer under Creatures is on, so only the chosen creature shows.
		Assert.Single(Regex.Matches(output.Substring(output.IndexOf("  Creatures:")), " on\\b"));
	}

	[Fact]
	public void TheEventScenesButtonPlaysTheClickAndGoesBackToTheARScene()
	{
		using var p = new TestPlayer();
		p.Start().Run("scene globalsmart", "track 7", "wait 3", "click 845 545", "wait 3");
		Assert.Contains("  button (900, 500, 90, 90) Images/GUI/EventA\n", p.Run("screen"));
		// A click outside every button prints nothing.
		Assert.Empty(p.Run("click 850 450", "frames 3"));
		// click 945 545 hits the event scene's button in the 900 slot.
		var output = p.Run("click 945 545", "wait 4");
		Assert.Contains("sound GUI_base click\nscene eventTOsmart\n", output);
		Assert.Contains("scene globalsmart\n", output);
	}

	[Theory]
	[InlineData("drag 500 300 600 300", "drag 500 300 500 250")]
	[InlineData("drag 500 300 500 250", "drag 500 300 600 300")]
	public void ADragTurnsTheRootAboutItsOwnYAndTheWorldX(string first, string second)
	{
		using var p = EventScene();
		// 100 px right: -80 degrees about its own Y; 50 px up: 40 about the world X, in either order.
		Assert.Contains("rotation (6.41, 277.69, 320.43)", p.Run(first, second, "show Creatures"));
	}

	[Fact]
	public void APinchStepsTheScaleUpOrDownWithinItsBounds()
	{
		using var p = EventScene();
		// Each pinch steps the scale by 0.05, and pinch 300 100 steps it back down.
		Assert.Contains("scale (1.05, 1.05, 1.05)", p.Run("pinch 100 300", "show Creatures"));
		Assert.Contains("scale (1.00, 1.00, 1.00)", p.Run("pinch 300 100", "show Creatures"));
		// The bound is checked before the step, and ten float steps from 1 stay under 1.5.
		Assert.Contains("scale (1.55, 1.55, 1.55)", p.Run(Enumerable.Repeat("pinch 100 300", 15).Append("show Creatures").ToArray()));
		// Thirty steps down stop at 0.5.
		Assert.Contains("scale (0.50, 0.50, 0.50)", p.Run(Enumerable.Repeat("pinch 300 100", 30).Append("show Creatures").ToArray()));
	}

	[Fact]
	public void TheHintBoxesShowWhileEventWaitPlays()
	{
		using var p = EventScene();
		var output = p.Run("screen");
		// The Guide's anim line is printed while EventScene loads, so it is looked for in the
		// player's whole log and not in this Run's result.
		Assert.Contains("anim Guide event_wait", p.Output);
		Assert.Contains("label (400, 0, 200, 100) Images/GUI/Touchbox\n", output);
		Assert.Contains("label (10, 10, 200, 70) Images/GUI/Touchbox1\n", output);
		// One second later event_wait is over and both hint boxes are gone.
		Assert.DoesNotContain("Touchbox", p.Run("wait 1", "screen"));
	}

	[Fact]
	public void SetDefaultRotateAndScalePutTheRootBack()
	{
		using var p = EventScene();
		// Changes both rotation and scale so that each reset can be seen to touch only its own
		// part.
		p.Run("drag 500 300 600 250", "pinch 100 300");
		var touch = GameObject.Find("Creatures").GetComponent<TouchInteractionScript>();
		// SetDefaultRotate clears the turn and keeps the 1.05 scale, and SetDefaultScale then
		// brings the scale back to 1.
		touch.SetDefaultRotate();
		Assert.Contains("rotation (0.00, 0.00, 0.00) scale (1.05, 1.05, 1.05)", p.Run("show Creatures"));
		touch.SetDefaultScale();
		Assert.Contains("rotation (0.00, 0.00, 0.00) scale (1.00, 1.00, 1.00)", p.Run("show Creatures"));
	}
}
