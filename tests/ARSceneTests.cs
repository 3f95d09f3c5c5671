/*
 * Drives the globalsmart AR scene through TestPlayer command scripts and checks what it prints.
 * Commands find or lose a card by number (track N, lose N), advance time (frames N, wait seconds),
 * click or tap at pixel points, dump an object (show NAME) or list what is drawn (screen). The
 * printed "anim NAME clip" and "sound NAME clip" lines record what started playing, while show
 * prints indented renderer, animation and sound lines. Each Run call's result is asserted on its
 * own, so a later Run only sees what its own commands printed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ARSceneTests
{
	/// The lines printed about one object: "anim NAME ..." and "sound NAME ...".
	static string Of(string output, string name) =>
		string.Join("\n", output.Split('\n').Where(l => l.StartsWith("anim " + name + " ") || l.StartsWith("sound " + name + " ")));

	[Fact]
	public void AFoundCardShowsItsCreatureWithItsEntranceAndALostOneHidesIt()
	{
		using var p = new TestPlayer();
		// Ten frames after track 5 the entrance is still playing, so both dumps catch the enter
		// state.
		var output = p.Start().Run("scene globalsmart", "frames 2", "track 5", "frames 10", "show Scan", "show creature5", "screen");
		// On a first find the entrance sound is logged just before its animation.
		Assert.StartsWith("sound creature5 0_enter\nanim creature5 enter", Of(output, "creature5"));
		// This is Scan's dump (one renderer): with a card found it is hidden and plays nothing.
		Assert.Contains("  renderers off\n  animation -", output);
		Assert.Contains("  creature5: active position (0.00, 0.00, 0.00)", output);
		// creature5 has three renderers, and only the first is on during the entrance.
		Assert.Contains("  renderers on off off\n  animation enter\n  sound 0_enter", output);
		// The menu bar rests at x 590 with its show tab just left of it at x 550.
		Assert.Contains("label (590, 500, 410, 90) Images/GUI/Bt_bg", output);
		Assert.Contains("button (550, 500, 40, 90) Images/GUI/show_btn", output);
		// Two more seconds end the entrance; the wait loop then starts, with its anim line now
		// printed before its sound.
		output = p.Run("wait 2", "show creature5");
		Assert.Equal("anim creature5 wait\nsound creature5 1_wait (loop)", Of(output, "creature5"));
		Assert.Contains("  animation wait\n  sound 1_wait (loop)", output);

		// Losing the card hides every creature renderer and clears its clip and sound, while Scan
		// goes back to ani01.
		output = p.Run("lose 5", "show creature5", "show Scan");
		Assert.Contains("anim Scan ani01", output);
		Assert.Contains("  renderers off off off\n  animation -\n  sound -", output);
		Assert.Contains("  renderers on\n  animation ani01", output);
		// A second find replays the entrance from the start rather than resuming wait.
		Assert.StartsWith("sound creature5 0_enter\nanim creature5 enter", Of(p.Run("track 5"), "creature5"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(10)]
	[InlineData(17)]
	[InlineData(18)]
	[InlineData(19)]
	[InlineData(22)]
	[InlineData(23)]
	[InlineData(24)]
	[InlineData(30)]
	[InlineData(35)]
	[InlineData(38)]
	[InlineData(41)]
	[InlineData(42)]
	[InlineData(43)]
	public void ACreatureLeftMidActionStartsOverWhenItsCardIsShownAgain(int card)
	{
		using var p = new TestPlayer();
		// wait 3 lets the entrance end, then click 745 545 starts the action in the 700 to 790
		// slot; half a second later card 50 is found, this card is lost mid-action and then found
		// again while 50 still shows.
		p.Start().Run("scene globalsmart", "track " + card, "wait 3", "click 745 545", "wait 0.5",
			"track 50", "lose " + card, "wait 1", "track " + card, "lose 50");
		// Four seconds cover the replayed entrance, so the creature is expected in its looped wait
		// and not in the action it was left in.
		var output = p.Run("wait 4", "show creature" + card);
		Assert.Contains("  animation wait\n  sound 1_wait (loop)", output);
	}

	[Theory]
	[InlineData(31)]
	[InlineData(32)]
	[InlineData(33)]
	[InlineData(34)]
	[InlineData(36)]
	[InlineData(37)]
	public void ACreatureFirstShownAsAnotherCardIsLostMakesItsEntrance(int card)
	{
		using var p = new TestPlayer();
		// Card 1's entrance has ended, and card N is found while card 1 is still tracked.
		p.Start().Run("scene globalsmart", "track 1", "wait 3", "track " + card);
		// Within two frames of losing card 1, card N's first logged line is its enter animation.
		Assert.StartsWith("anim creature" + card + " enter", Of(p.Run("lose 1", "frames 2"), "creature" + card));
	}

	[Theory]
	[InlineData(5, "EatA", "RoarA")]
	[InlineData(25, "EatA", "sizeA")]
	[InlineData(35, null, "RoarA")]
	[InlineData(41, null, "EatA")]
	[InlineData(45, null, "EatA")]
	public void TheMenuBarHasTheButtonsOfTheCardsRange(int card, string eat, string action)
	{
		using var p = new TestPlayer();
		var output = p.Start().Run("scene globalsmart", "track " + card, "frames 10", "screen");
		// Keeps only the 90x90 buttons in the bar's row at y 500: the eat, action, event and
		// camera slots at x 600, 700, 800 and 900.
		var buttons = output.Split('\n').Where(l => l.Contains("button (") && l.Contains(", 500, 90, 90)")).Select(l => l.Trim()).ToArray();
		// A null eat means that card's bar has no eat button, so only three buttons are expected.
		var expected = new[] { eat == null ? null : "button (600, 500, 90, 90) Images/GUI/" + eat, "button (700, 500, 90, 90) Images/GUI/" + action,
			"button (800, 500, 90, 90) Images/GUI/EventA", "button (900, 500, 90, 90) Images/GUI/CameraA" };
		// Sorting both sides makes the check ignore drawing order.
		Assert.Equal(expected.Where(b => b != null).OrderBy(b => b), buttons.OrderBy(b => b));
	}

	/// <summary>
	/// x 645 hits the eat slot (600 to 690) and x 745 the action slot (700 to 790); clip and sound
	/// pairs differ by card, such as size with 3_roar for card 25 or eat with 3_roar for card 45.
	/// </summary>
	[Theory]
	[InlineData(5, 745, "roar", "3_roar")]
	[InlineData(5, 645, "eat", "4_eat")]
	[InlineData(25, 745, "size", "3_roar")]
	[InlineData(25, 645, "eat", "4_eat")]
	[InlineData(35, 745, "roar", "3_roar")]
	[InlineData(45, 745, "eat", "3_roar")]
	public void AnActionButtonPlaysItsClipAndSoundThenWait(int card, int x, string clip, string sound)
	{
		using var p = new TestPlayer();
		var name = "creature" + card;
		// wait 3 lets the entrance finish before the button is pressed.
		p.Start().Run("scene globalsmart", "track " + card, "wait 3");
		var output = p.Run("click " + x + " 545", "wait 0.5", "show " + name);
		Assert.Contains("sound GUI_base click", output);
		Assert.Equal("anim " + name + " " + clip + "\nsound " + name + " " + sound, Of(output, name));
		Assert.Contains("  animation " + clip + "\n  sound " + sound, output);
		// Two seconds later the action is over and the creature is back in wait.
		output = p.Run("wait 2", "show " + name);
		Assert.StartsWith("anim " + name + " wait", Of(output, name));
		Assert.Contains("  animation wait\n  sound 1_wait", output);
	}

	[Fact]
	public void TheMenuButtonSlidesTheBarOutAndBackIn()
	{
		using var p = new TestPlayer();
		// click 570 545 hits the show tab (550 to 590). After ten frames every part has moved 410
		// px right: the label from 590 to 1000, the tab from 550 to 960, and EventA from 800 to
		// 1210.
		var output = p.Start().Run("scene globalsmart", "track 5", "frames 10", "click 570 545", "frames 10", "screen");
		Assert.Contains("sound GUI_base click", output);
		Assert.Contains("label (1000, 500, 410, 90) Images/GUI/Bt_bg", output);
		Assert.Contains("button (960, 500, 40, 90) Images/GUI/hidden_btn", output);
		Assert.Contains("button (1210, 500, 90, 90) Images/GUI/EventA", output);
		// click 980 545 hits the hidden tab (960 to 1000), which slides everything back by the
		// same 410 px.
		output = p.Run("click 980 545", "frames 10", "screen");
		Assert.Contains("label (590, 500, 410, 90) Images/GUI/Bt_bg", output);
		Assert.Contains("button (550, 500, 40, 90) Images/GUI/show_btn", output);
		Assert.Contains("button (800, 500, 90, 90) Images/GUI/EventA", output);
	}

	[Fact]
	public void ReplayIsGreyedDuringTheEntranceThenPutsTheCreatureBackAndReplaysIt()
	{
		using var p = new TestPlayer();
		// Two frames after the find, the entrance is playing and replay is drawn as ReplayD;
		// clicking it at 810 50 plays no GUI_event sound.
		var output = p.Start().Run("scene globalsmart", "track 5", "frames 2", "screen", "click 810 50");
		Assert.Contains("button (780, 20, 60, 60) Images/GUI/ReplayD", output);
		Assert.DoesNotContain("sound GUI_event", output);
		Assert.Contains("button (780, 20, 60, 60) Images/GUI/ReplayA", p.Run("wait 3", "screen"));
		// Moves and turns the creature directly, so the replay has a pose to undo.
		var creature = GameObject.Find("creature5").transform;
		creature.localPosition = new Vector3(30, 0, 40);
		creature.localEulerAngles = new Vector3(0, 90, 0);
		// One frame after the click the creature is back at the origin with zero rotation and its
		// entrance has restarted.
		output = p.Run("click 810 50", "frames 1", "show creature5");
		Assert.Contains("sound GUI_event click", output);
		Assert.Equal("anim creature5 enter\nsound creature5 0_enter", Of(output, "creature5"));
		Assert.Contains("  creature5: active position (0.00, 0.00, 0.00) rotation (0.00, 0.00, 0.00)", output);
		Assert.Contains("  animation enter\n  sound 0_enter", output);
	}

	[Fact]
	public void HelpShowsItsPagesInTheSavedLanguageAndHomeLoadsMenu()
	{
		using var p = new TestPlayer();
		// The language pref is set before the scene loads, so help opens on its French home page,
		// with the Home button hidden while help is up.
		var output = p.Start().Run("pref Language French", "scene globalsmart", "click 880 50", "frames 1", "screen");
		Assert.Contains("sound GUI_event click", output);
		Assert.Contains("label (0, 0, 1000, 600) Images/GUI/French/helpBox_home", output);
		Assert.Contains("button (40, 40, 200, 50) Images/GUI/French/getMarker", output);
		Assert.DoesNotContain("HomeA", output);
		// click 865 300 moves to the main page and click 135 300 goes back to the home page.
		Assert.Contains("label (0, 0, 1000, 600) Images/GUI/French/helpBox_main", p.Run("click 865 300", "screen"));
		Assert.Contains("Images/GUI/French/helpBox_home", p.Run("click 135 300", "frames 1", "screen"));
		// click 140 65 lands on getMarker (40 to 240, 40 to 90), which prints the page it opens.
		Assert.Contains("url http://marker-download.example/test/card/testpage.html", p.Run("click 140 65"));
		// click 925 75 closes help, which brings HomeA back at (920, 20); clicking inside it loads
		// Menu.
		output = p.Run("click 925 75", "frames 1", "screen");
		Assert.DoesNotContain("helpBox", output);
		Assert.Contains("button (920, 20, 60, 60) Images/GUI/HomeA", output);
		Assert.Contains("scene Menu", p.Run("click 950 50"));
	}

	[Fact]
	public void TheEntranceParticlesAndSoundPlayOnlyWhileEnterPlays()
	{
		using var p = new TestPlayer();
		// Two frames after the find the entrance is playing, so both particle systems and the
		// particle sound are expected on, with no exception logged.
		var output = p.Start().Run("scene globalsmart", "frames 2", "track 5", "frames 2", "show EnterParticle");
		Assert.DoesNotContain("exception", output);
		Assert.Contains("particles Particles1", output);
		Assert.Contains("particles Particles2", output);
		Assert.Contains("sound EnterParticle particle", output);
		Assert.Contains("  renderers on on\n  sound particle", output);
		// One second on, renderers and sound are off and Particles1 reports stopped.
		output = p.Run("wait 1", "show EnterParticle");
		Assert.Contains("  renderers off off\n  sound -", output);
		Assert.True(GameObject.Find("Particles1").GetComponent<ParticleSystem>().isStopped);
	}

	[Fact]
	public void TheCameraAndLightGlideToTheScreenPosesWhileNoCardIsFoundAndBack()
	{
		using var p = new TestPlayer();
		// With no card found the camera glides from (0, 300, -300) to (0, 0, -500) and is at their
		// midpoint (0, 150, -400) on the ninth frame. Its rotation is already the target one, and
		// it arrives after twenty frames.
		var output = p.Start().Run("scene globalsmart", "frames 9", "show Main Camera", "frames 11", "show Main Camera", "show Light");
		Assert.Contains("  Main Camera: active position (0.00, 150.00, -400.00) rotation (0.00, 0.00, 0.00)", output);
		Assert.Contains("  Main Camera: active position (0.00, 0.00, -500.00) rotation (0.00, 0.00, 0.00)", output);
		Assert.Contains("  Light: active position (0.00, 0.00, -400.00) rotation (0.00, 0.00, 0.00)", output);
		// A find reverses the glide through the same midpoint, while the rotation switches
		// straight to 45 and the light jumps to its AR pose.
		output = p.Run("track 5", "frames 9", "show Main Camera", "frames 10", "show Main Camera", "show Light");
		Assert.Contains("  Main Camera: active position (0.00, 150.00, -400.00) rotation (45.00, 0.00, 0.00)", output);
		Assert.Contains("  Main Camera: active position (0.00, 300.00, -300.00) rotation (45.00, 0.00, 0.00)", output);
		Assert.Contains("  Light: active position (0.00, 500.00, 0.00) rotation (50.00, 330.00, 0.00)", output);
	}
}
