/*
 * Checks the three transition scenes: each draws a caption in the saved language and a bar that
 * fills over frames, then loads its next scene.
 */
using Xunit;

public class LoadingTests
{
	/// <summary>
	/// The caption image name ends with a two-letter language code.
	/// </summary>
	const string Caption = "label (350, 276.5, 300, 29.3) Images/GUI/Another/loadingText_";

	[Theory]
	[InlineData("Loading", "globalsmart")]
	[InlineData("smartTOevent", "globalevent")]
	[InlineData("eventTOsmart", "globalsmart")]
	public void TheScreenShowsCaptionAndBarThenLoadsTheNextScene(string scene, string next)
	{
		using var p = new TestPlayer();
		// The inner bar grows 147.5 px each frame, 147.5 then 295 wide, and the next scene loads
		// within two more frames.
		var output = p.Start().Run("scene " + scene, "frames 1", "screen");
		Assert.Contains(Caption + "EN", output);
		Assert.Contains("label (250, 400, 550, 42) Images/GUI/bar_bg", output);
		Assert.Contains("label (259, 409, 147.5, 21) Images/GUI/bar", output);
		output = p.Run("frames 1", "screen");
		Assert.Contains("label (259, 409, 295, 21) Images/GUI/bar", output);
		Assert.DoesNotContain("scene " + next, output);
		Assert.Contains("scene " + next + "\n", p.Run("frames 2"));
	}

	/// <summary>
	/// Korean and an unknown name both fall back to the EN caption.
	/// </summary>
	[Theory]
	[InlineData("Korean", "EN")]
	[InlineData("Klingon", "EN")]
	[InlineData("French", "FR")]
	[InlineData("Spanish", "ES")]
	[InlineData("Italian", "IT")]
	[InlineData("Portuguese", "PT")]
	[InlineData("Russian", "RU")]
	public void EachScreenShowsTheCaptionOfTheSavedLanguage(string language, string caption)
	{
		using var p = new TestPlayer();
		p.Start().Run("pref Language " + language);
		foreach (var scene in new[] { "Loading", "smartTOevent", "eventTOsmart" })
			Assert.Contains(Caption + caption, p.Run("scene " + scene, "frames 1", "screen"));
	}
}
