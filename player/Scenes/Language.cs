// Scene Language: the panel (an Image), the twelve language buttons wired to Language_Onclick with
// their language, the Home button wired to Home_Button.Home_Onclick, each script with its click sound.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	public static void Language()
	{
		var panel = new GameObject("LangPanel");
		panel.AddComponent<Image>();
		var languages = new GameObject("LanguageButton");
		languages.AddComponent<AudioSource>().clip = Sound("Sound/click");
		var script = languages.AddComponent<Language_Button>();
		script.obj_LangPanel = panel;
		var names = new[] { "English", "Spanish", "Chinese", "Korean", "French", "German", "Arabic", "Italian", "Japanese", "Portuguese", "Russian", "Swedish" };
		script.languageBtns = new Button[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			var button = script.languageBtns[i] = new GameObject(names[i]).AddComponent<Button>();
			button.screenRect = new Rect(110 + i % 4 * 200, 150 + i / 4 * 130, 180, 100);
			var language = names[i];
			button.onClick.AddListener(() => script.Language_Onclick(language));
		}
		var home = new GameObject("Home");
		home.AddComponent<AudioSource>().clip = Sound("Sound/click");
		var homeButton = home.AddComponent<Button>();
		homeButton.screenRect = new Rect(20, 20, 80, 80);
		homeButton.onClick.AddListener(home.AddComponent<Home_Button>().Home_Onclick);
	}
}
