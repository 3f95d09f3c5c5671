// Scene Intro: the start-up screen, one object with DownloadObb and its inspector textures.
using UnityEngine;

public static partial class Scenes
{
	public static void Intro()
	{
		var intro = new GameObject("DownloadObb").AddComponent<DownloadObb>();
		intro.introImage = Texture("Images/Intro/intro");
		intro.popupTexture = Texture("Images/Intro/popup");
		intro.yesNTexture = Texture("Images/Intro/yesN");
		intro.yesFTexture = Texture("Images/Intro/yesF");
		intro.noNTexture = Texture("Images/Intro/noN");
		intro.noFTexture = Texture("Images/Intro/noF");
		intro.bgTexture = Texture("Images/Intro/bg");
	}
}
