/*
 * Checks the Menu scene: the title animation, the Start and Language buttons that load their
 * scenes a few frames after their click sound and animation, and the help pages with their marker
 * link and close button.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
	[Fact]
	public void Ani01LoopsAndATapOrAClickOnStartLoadsLoading()
	{
		using var p = new TestPlayer();
		// ani01 is logged once over three seconds while the dump still shows it playing; the tap
		// on Start plays a click and the start animation.
		var output = p.Start().Run("scene Menu", "wait 3", "show Title", "tap 500 250", "frames 4");
		Assert.Single(Regex.Matches(output, "anim Title ani01"));
		Assert.Contains("  animation ani01", output);
		Assert.Contains("sound MenuButton click", output);
		Assert.Contains("anim MenuButton start", output);
		Assert.DoesNotContain("scene Loading", output);
		// Loading is not reached within four frames of the tap, only on the fifth. A mouse click
		// on Start does the same.
		Assert.Contains("scene Loading", p.Run("frames 1"));
		Assert.Contains("scene Loading", p.Run("scene Menu", "click 500 250", "frames 6"));
	}

	[Fact]
	public void ATapOnLanguageLoadsLanguage()
	{
		using var p = new TestPlayer();
		var output = p.Start().Run("scene Menu", "tap 300 450", "frames 4");
		Assert.Contains("sound MenuButton click", output);
		Assert.Contains("anim MenuButton language", output);
		Assert.DoesNotContain("scene Language", output);
		Assert.Contains("scene Language", p.Run("frames 1"));
	}

	[Fact]
	public void HelpShowsItsPagesInTheSavedLanguageOpensTheMarkerPageAndCloses()
	{
		using var p = new TestPlayer();
		// tap 650 450 opens help on the Korean home page, and click 860 300 moves to the main
		// page.
		var output = p.Start().Run("pref Language Korean", "scene Menu", "tap 650 450", "screen");
		Assert.Contains("anim MenuButton help", output);
		Assert.Contains("label (0, 0, 1000, 600) Images/GUI/Korean/helpBox_home", output);
		Assert.Contains("label (0, 0, 1000, 600) Images/GUI/Korean/helpBox_main", p.Run("click 860 300", "frames 1", "screen"));
		// Back on the home page, the pref is switched to German; help redraws from the English
		// folder, and click 100 60 opens the marker page.
		output = p.Run("click 130 300", "pref Language German", "frames 1", "screen", "click 100 60");
		Assert.Contains("label (0, 0, 1000, 600) Images/GUI/English/helpBox_home", output);
		Assert.DoesNotContain("helpBox_main", output);
		Assert.Matches(@"url http://\S+/test/card/testpage.html", output);
		// Menu_Button ignores these taps; Menu_Animation has no such check and still loads Loading
		// 0.2 s after the Start tap (left as it is).
		output = p.Run("tap 300 450", "wait 0.3", "tap 500 250", "click 930 70", "frames 1", "screen");
		Assert.DoesNotContain("anim MenuButton", output);
		Assert.DoesNotContain("scene", output);
		Assert.Single(Regex.Matches(output, "sound MenuButton click"));
		Assert.DoesNotContain("helpBox", output);
	}
}
