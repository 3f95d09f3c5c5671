/*
 * Checks the Language scene: the saved language is selected, a click on another saves it and
 * switches the text, and the Home button goes back to Menu a frame after its sound.
 */
using Xunit;

public class LanguageTests
{
	[Fact]
	public void TheSavedLanguageIsShownAClickChangesItAndHomeGoesBack()
	{
		using var p = new TestPlayer();
		// Chinese is selected, yet the caption and sprite come from the English folder.
		var output = p.Start().Run("pref Language Chinese", "scene Language", "screen", "show LangPanel");
		Assert.Contains("label (302, 25.9, 350, 52.6) Images/GUI/English/languageText_EN", output);
		Assert.Contains("selected Chinese", output);
		Assert.Contains("sprite Images/GUI/English/language", output);
		// click 600 450 picks Russian, saves it in the Language pref and swaps the caption and
		// sprite to the Russian folder.
		output = p.Run("click 600 450", "screen", "show LangPanel");
		Assert.Equal("Russian", UnityEngine.PlayerPrefs.GetString("Language"));
		Assert.Contains("sound LanguageButton click", output);
		Assert.Contains("label (302, 25.9, 350, 52.6) Images/GUI/Russian/languageText_RU", output);
		Assert.Contains("selected Russian", output);
		Assert.Contains("sprite Images/GUI/Russian/language", output);
		// Menu is not loaded within five frames of the Home click, only on the next frame.
		output = p.Run("click 50 50", "frames 5");
		Assert.Contains("sound Home click", output);
		Assert.DoesNotContain("scene Menu", output);
		Assert.Contains("scene Menu", p.Run("frames 1"));
	}
}
