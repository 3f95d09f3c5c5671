/*
 * Checks the photo flow in the AR scene: the camera button shows a caption, then a popup with the
 * shot. Save writes the shot as a PNG under the ARCard folder and asks the media scanner to scan
 * it; Share writes it and starts a send intent; Close frees the shot and lets the creature walk.
 * Photo reads the written file back, checks its PNG header, size and pixel data, and deletes it.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PhotoTests
{
	/// <summary>
	/// The printed Uri of a saved photo, up to its file name.
	/// </summary>
	const string Uri = "android.net.Uri.parse(file:///sdcard/DCIM/ARCard//";

	/// Card 1 found and its photo taken: the popup is up with the shot.
	static TestPlayer Shot()
	{
		// Card 1 is found, the camera button is clicked, and half a second plus a frame shows the
		// shot; the caller disposes the player.
		var p = new TestPlayer();
		p.Start().Run("scene globalsmart", "track 1", "frames 10", "click 945 545", "wait 0.5", "frames 1");
		return p;
	}

	/// The photo the output names: its file is read, checked to be a PNG of the screen's size
	/// whose pixels inflate, and deleted.
	static string Photo(string output)
	{
		// The name is taken from the printed Uri as eight digits, an underscore and six digits.
		var name = Regex.Match(output, Regex.Escape(Uri) + @"(\d{8}_\d{6})\.png\)").Groups[1].Value;
		var png = File.ReadAllBytes("/mnt/sdcard/DCIM/ARCard/" + name + ".png");
		File.Delete("/mnt/sdcard/DCIM/ARCard/" + name + ".png");
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, png[..8]);
		// The first chunk's type sits at offset 12, and the width and height at 16 and 20. With
		// IHDR's 13 data bytes and CRC, the next chunk's length starts at 33, its type at 37 and
		// its data at 41.
		Assert.Equal("IHDR", Encoding.ASCII.GetString(png, 12, 4));
		Assert.Equal((1000, 600), (BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))));
		Assert.Equal("IDAT", Encoding.ASCII.GetString(png, 37, 4));
		var pixels = new MemoryStream();
		new ZLibStream(new MemoryStream(png, 41, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(33))), CompressionMode.Decompress).CopyTo(pixels);
		// Each of the 600 rows holds one filter byte and 1000 pixels of 3 bytes, so the inflated
		// data is 600 * 3001 = 1,800,600 bytes.
		Assert.Equal(600 * (1 + 1000 * 3), pixels.Length);
		return name;
	}

	[Theory]
	[InlineData("French", "French")]
	[InlineData("Klingon", "English")]
	public void TheCameraButtonShowsTheCaptionThenTheShotInThePopup(string language, string folder)
	{
		using var p = new TestPlayer();
		// At 0.4 s the capture caption shows over the empty photo frame, while the menu bar and
		// camera button are hidden.
		var output = p.Start().Run("pref Language " + language, "scene globalsmart", "track 1", "frames 10", "click 945 545", "wait 0.4", "screen");
		Assert.Contains("sound GUI_base shutter", output);
		Assert.Contains("label (333, 300, 333, 84.2) Images/GUI/" + folder + "/capture_ing", output);
		Assert.Contains("label (100, 60, 800, 480) Images/GUI/captureBack", output);
		Assert.Contains("label (175, 120, 650, 390) -", output);
		foreach (var button in new[] { "(810, 95, 60, 60) Images/GUI/close", "(330, 450, 60, 60) Images/GUI/captureSaveA", "(600, 450, 60, 60) Images/GUI/captureShareA" })
			Assert.Contains("button " + button, output);
		Assert.DoesNotContain("Bt_bg", output);
		Assert.DoesNotContain("CameraA", output);
		// Four frames later the frame holds a 1000x600 texture and the caption is gone.
		output = p.Run("frames 4", "screen");
		Assert.Contains("label (175, 120, 650, 390) texture 1000x600", output);
		Assert.DoesNotContain("capture_ing", output);
	}

	[Fact]
	public void SaveWritesTheShotAsksTheMediaScannerAndShowsSavedForThreeSeconds()
	{
		// Two seconds of slack allow the name's whole seconds to round down below the start time.
		var before = DateTime.Now.AddSeconds(-2);
		using var p = Shot();
		// 2.9 s after Save the saved notice is still up; 0.2 s more removes it.
		var output = p.Run("click 360 480", "wait 2.9", "screen");
		var name = Photo(output);
		Assert.InRange(DateTime.ParseExact(name, "yyyyMMdd_HHmmss", null), before, DateTime.Now);
		Assert.Contains("android new android.content.Intent(android.intent.action.MEDIA_SCANNER_SCAN_FILE, " + Uri + name + ".png))", output);
		Assert.Contains("android currentActivity.sendBroadcast(android.content.Intent)", output);
		Assert.Contains("label (400, 360, 200, 50) Images/GUI/English/captureSave_ok", output);
		Assert.DoesNotContain("captureSave_ok", p.Run("wait 0.2", "screen"));
	}

	[Fact]
	public void SaveAndShareDoNothingWhileTheShotIsBeingTaken()
	{
		using var p = new TestPlayer();
		// Two frames after the camera click the shot is not ready, so Save and Share do nothing
		// and nothing is logged.
		var output = p.Start().Run("scene globalsmart", "track 1", "frames 10", "click 945 545", "frames 2", "click 360 480", "click 630 480", "screen");
		Assert.DoesNotContain("exception", output);
		Assert.DoesNotContain("android", output);
		Assert.Contains("capture_ing", output);
	}

	[Fact]
	public void ShareWritesTheShotAndStartsTheShareIntentWithItsUri()
	{
		using var p = Shot();
		var output = p.Run("click 630 480");
		var name = Photo(output);
		Assert.Contains("android android.content.Intent.setAction(ACTION_SEND)", output);
		Assert.Contains("android android.content.Intent.putExtra(EXTRA_STREAM, " + Uri + name + ".png))", output);
		Assert.Contains("android android.content.Intent.setType(image/png)", output);
		// Starting the share activity is the last thing printed.
		Assert.EndsWith("android currentActivity.startActivity(android.content.Intent)\n", output);
	}

	[Fact]
	public void CloseFreesTheShotShutsThePopupAndTheCreatureWalks()
	{
		using var p = Shot();
		Assert.Contains("sound GUI_base click", p.Run("click 840 125"));
		// The private photoTex field is read by reflection and must test false as a bool once the
		// shot is freed.
		var b = GameObject.FindGameObjectWithTag("GUI_base").GetComponent<BasebuttonScript>();
		Assert.True(b.walk && b.onclick && !b.photo_Show);
		Assert.False((Texture2D)typeof(BasebuttonScript).GetField("photoTex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(b));
		var output = p.Run("frames 1", "screen");
		Assert.DoesNotContain("captureBack", output);
		Assert.Contains("button (900, 500, 90, 90) Images/GUI/CameraA", output);
		// With the popup closed, card 1's script has PlayIndex 1.
		Assert.Equal(1, GameObject.FindGameObjectWithTag("Target1").GetComponent<GlobalScript_1>().PlayIndex);
	}
}
