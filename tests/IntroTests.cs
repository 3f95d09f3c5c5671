/*
 * Covers the start-up checks for the expansion file. With the file under the data folder's obb
 * folder, the QCAR data set files are copied into the data folder and Menu loads. Without it, a
 * popup asks: yes fetches the file from the folder named by GAME_STORE, and no ends the process.
 * The GAME_ANDROID and GAME_OBB settings make the screen print a message instead of the popup.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Xunit;

public class IntroTests
{
	/// <summary>
	/// Creates the folder when needed and writes a small text file into it under the given name.
	/// </summary>
	static void Obb(string folder, string name)
	{
		Directory.CreateDirectory(folder);
		File.WriteAllText(Path.Combine(folder, name), "expansion");
	}

	[Fact]
	public void WithTheObbTheDataSetIsCopiedAndMenuLoads()
	{
		using var p = new TestPlayer();
		Obb(Path.Combine(p.Data, "obb"), "main.1.game.obb");
		var output = p.Start().Run("frames 30");
		// The copied data set must match the streaming assets byte for byte.
		foreach (var file in new[] { "3D_Popup_Card.dat", "3D_Popup_Card.xml" })
			Assert.Equal(File.ReadAllBytes(Path.Combine(UnityEngine.Application.streamingAssetsPath, "QCAR", file)), File.ReadAllBytes(Path.Combine(p.Data, "QCAR", file)));
		Assert.Contains("downloading = file://" + Path.Combine(p.Data, "obb", "main.1.game.obb"), output);
		Assert.Contains("scene Menu", output);
	}

	[Fact]
	public void WithoutTheObbYesFetchesItFromTheStoreAndMenuLoads()
	{
		// A unique temp folder keeps parallel runs from sharing a store.
		var store = Path.Combine(Path.GetTempPath(), "game-store-" + System.Guid.NewGuid().ToString("N"));
		Obb(store, "main.2.game.obb");
		using var p = new TestPlayer(new Dictionary<string, string> { ["GAME_STORE"] = store });
		var output = p.Start().Run("frames 10", "screen");
		Assert.Contains("label (311, 84.4, 378, 431.2) Images/Intro/popup", output);
		Assert.Contains("button (321, 445.6, 160, 60) Images/Intro/noN", output);
		Assert.Contains("button (519, 445.6, 160, 60) Images/Intro/yesN", output);
		Assert.DoesNotContain("scene Menu", output);
		// Deleting the xml before answering yes shows that the fetch copies the data set again.
		File.Delete(Path.Combine(p.Data, "QCAR", "3D_Popup_Card.xml"));

		// click 600 470 lands inside yes (519 to 679, 445.6 to 505.6).
		output = p.Run("click 600 470", "frames 40");
		Assert.Contains("android FetchOBB", output);
		Assert.True(File.Exists(Path.Combine(p.Data, "obb", "main.2.game.obb")));
		Assert.True(File.Exists(Path.Combine(p.Data, "QCAR", "3D_Popup_Card.xml")));
		Assert.Contains("waiting mainPath = " + Path.Combine(p.Data, "obb", "main.2.game.obb"), output);
		Assert.Contains("scene Menu", output);
		Directory.Delete(store, true);
	}

	[Fact]
	public void NoOnThePopupEndsTheProcess()
	{
		var data = Path.Combine(Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
		// No ends the process, so the player runs as its own process, with commands written to its
		// standard input and its echoed output read back.
		var start = new ProcessStartInfo("dotnet", "Player.dll") { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.Environment["GAME_DATA"] = data;
		using var player = Process.Start(start);
		player.StandardInput.WriteLine("frames 10");
		player.StandardInput.WriteLine("click 350 470");
		player.StandardInput.WriteLine("frames 5");
		player.StandardInput.WriteLine("screen");
		var output = player.StandardOutput.ReadToEnd();
		Assert.True(player.WaitForExit(30000));
		// The exit code must be nonzero, and nothing after the click is echoed.
		Assert.NotEqual(0, player.ExitCode);
		Assert.Contains("> click 350 470", output);
		Assert.DoesNotContain("> frames 5", output);
		Directory.Delete(data, true);
	}

	[Theory]
	[InlineData("GAME_ANDROID", "0", "Use GooglePlayDownloader only on Android device!")]
	[InlineData("GAME_OBB", "none", "External storage is not available!")]
	public void WithoutAPhoneOrStorageTheScreenSaysSo(string setting, string value, string message)
	{
		using var p = new TestPlayer(new Dictionary<string, string> { [setting] = value });
		var output = p.Start().Run("frames 5", "screen");
		// The message is drawn as a plain label across the top of the screen, and no popup is
		// drawn.
		Assert.Contains("label (10, 10, 990, 20) - \"" + message + "\"", output);
		Assert.DoesNotContain("popup", output);
	}
}
