/*
 * Shows the language stored in the "Language" player preference, which defaults to English. The
 * obj_LangPanel image gets that language's background sprite, the matching entry of languageBtns
 * is selected, and an immediate-mode label draws the language's text image. Start loads the text
 * textures and their styles and reads the saved language. Update rereads the preference every
 * frame into currentLang, which OnGUI passes to SetLangButton. Language_Onclick writes a new
 * choice, so the selection follows on the next frame, and it reloads the sprite only when the
 * choice differs from previousLang.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_Button : MonoBehaviour {


	public GameObject obj_LangPanel;
	private Image img_Lang;
	/// <summary>
	/// Holds the language whose sprite is currently loaded, so repeated clicks on the same language
	/// skip the reload.
	/// </summary>
	private string previousLang;
	private string currentLang;
	private string langBackImgPath;

	/// <summary>
	/// SetLangButton indexes entries 0 to 11, so at least twelve buttons are needed, in the order
	/// of its cases.
	/// </summary>
	public Button[] languageBtns;

	private Texture2D languageText_EN;
	private Texture2D languageText_ES;
	private Texture2D languageText_FR;
	private Texture2D languageText_IT;
	private Texture2D languageText_KR;
	private Texture2D languageText_PT;
	private Texture2D languageText_RU;

	private GUIStyle languageText_ENStyle;
	private GUIStyle languageText_ESStyle;
	private GUIStyle languageText_FRStyle;
	private GUIStyle languageText_ITStyle;
	private GUIStyle languageText_KRStyle;
	private GUIStyle languageText_PTStyle;
	private GUIStyle languageText_RUStyle;

	/// <summary>
	/// Computed once, in MakeGUI, from the screen size at that moment.
	/// </summary>
	private Rect languageText_Rect;







	// Use this for initialization
	void Start () {
		MakeGUI();

		img_Lang = obj_LangPanel.GetComponent<Image>();

		// The same key and default are used in Update, so a missing preference shows English
		// everywhere.
		previousLang = PlayerPrefs.GetString("Language", "English");
		SetLanguageSprite(previousLang);
		SetLangButton(previousLang);
		
		this.transform.audio.loop = false;
		this.transform.audio.Stop();

	}		
	
	// Update is called once per frame
	void Update () {


		// Reread every frame, so a change written by Language_Onclick reaches OnGUI on the next
		// frame.
		currentLang = PlayerPrefs.GetString("Language", "English");
	}

	public void OnGUI()
	{
		// OnGUI can run several times per frame, and each call reselects the button and draws the
		// label again.
		SetLangButton(this.currentLang);
	}

	private void SetLangButton(string lang)
	{
		// Chinese, German, Arabic, Japanese and Swedish select their own button but draw the
		// English text style. Any unlisted name selects and draws nothing.
		switch(lang)
		{
		case "English":
			this.languageBtns[0].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_ENStyle);
			break;


		case "Spanish":
			this.languageBtns[1].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_ESStyle);
			break;

		case "Chinese":
			this.languageBtns[2].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_ENStyle);
			break;
		
		case "Korean":
			this.languageBtns[3].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_KRStyle);
			break;
		
		case "French":
			this.languageBtns[4].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_FRStyle);
			break;
		
		case "German":
			this.languageBtns[5].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_ENStyle);
			break;
		
		case "Arabic":
			this.languageBtns[6].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_ENStyle);
			break;

		case "Italian":
			this.languageBtns[7].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_ITStyle);
			break;
		
		case "Japanese":
			this.languageBtns[8].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_ENStyle);
			break;
		
		case "Portuguese":
			this.languageBtns[9].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_PTStyle);
			break;
		
		case "Russian":
			this.languageBtns[10].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_RUStyle);
			break;
		
		case "Swedish":
			this.languageBtns[11].Select();

			GUI.Label(languageText_Rect, string.Empty, languageText_ENStyle);
			break;


		default:
			break;
		}
	}

	public void Language_Onclick(string selectedLang)
	{
		// The click sound plays even when the chosen language is already active.
		this.transform.audio.Play();
		
		
		PlayerPrefs.SetString("Language", selectedLang);


		// The preference is always written, but the sprite is reloaded only on an actual change.
		if(previousLang != selectedLang)
		{
			previousLang = selectedLang;
			SetLanguageSprite(selectedLang);
		}
		
		
	}

	private void SetLanguageSprite(string language)
	{
		// Only Korean, French, Spanish, Italian, Portuguese and Russian get their own folder. For
		// example, "French" gives "Images/GUI/French/language", while "German" falls to the
		// English path.
		if(language.Equals("Korean"))
		{
			langBackImgPath = "Images/GUI/" + language + "/language";
		}

		else if(language.Equals("French"))
		{
			langBackImgPath = "Images/GUI/" + language + "/language";
		}

		else if(language.Equals("Spanish"))
		{
			langBackImgPath = "Images/GUI/" + language + "/language";
		}

		else if(language.Equals("Italian"))
		{
			langBackImgPath = "Images/GUI/" + language + "/language";
		}

		else if(language.Equals("Portuguese"))
		{
			langBackImgPath = "Images/GUI/" + language + "/language";
		}

		else if(language.Equals("Russian"))
		{
			langBackImgPath = "Images/GUI/" + language + "/language";
		}
		
		else
		{
			langBackImgPath = "Images/GUI/English/language";
		}


		// The path is relative to a Resources folder, and a missing sprite leaves the result of
		// the cast on the panel.
		img_Lang.sprite = (Sprite)Resources.Load(langBackImgPath, typeof(Sprite));
	}



	public void MakeGUI()
	{
		// The seven textures cover only the languages with their own text style; the rest reuse
		// the English one.
		languageText_EN = Resources.Load("Images/GUI/English/languageText_EN") as Texture2D;
		languageText_ES = Resources.Load("Images/GUI/Spanish/languageText_ES") as Texture2D;
		languageText_FR = Resources.Load("Images/GUI/French/languageText_FR") as Texture2D;
		languageText_IT = Resources.Load("Images/GUI/Italian/languageText_IT") as Texture2D;
		languageText_KR = Resources.Load("Images/GUI/Korean/languageText_KR") as Texture2D;
		languageText_PT = Resources.Load("Images/GUI/Portuguese/languageText_PT") as Texture2D;
		languageText_RU = Resources.Load("Images/GUI/Russian/languageText_RU") as Texture2D;


		

		languageText_ENStyle = new GUIStyle();
		languageText_ENStyle.alignment = TextAnchor.MiddleCenter;
		languageText_ENStyle.normal.background = languageText_EN;

		languageText_ESStyle = new GUIStyle();
		languageText_ESStyle.alignment = TextAnchor.MiddleCenter;
		languageText_ESStyle.normal.background = languageText_ES;

		languageText_FRStyle = new GUIStyle();
		languageText_FRStyle.alignment = TextAnchor.MiddleCenter;
		languageText_FRStyle.normal.background = languageText_FR;

		languageText_ITStyle = new GUIStyle();
		languageText_ITStyle.alignment = TextAnchor.MiddleCenter;
		languageText_ITStyle.normal.background = languageText_IT;

		languageText_KRStyle = new GUIStyle();
		languageText_KRStyle.alignment = TextAnchor.MiddleCenter;
		languageText_KRStyle.normal.background = languageText_KR;

		languageText_PTStyle = new GUIStyle();
		languageText_PTStyle.alignment = TextAnchor.MiddleCenter;
		languageText_PTStyle.normal.background = languageText_PT;

		languageText_RUStyle = new GUIStyle();
		languageText_RUStyle.alignment = TextAnchor.MiddleCenter;
		languageText_RUStyle.normal.background = languageText_RU;




		
		// The label is 35% of the screen width, and its height keeps a 512:77 ratio. On a
		// 1024-pixel-wide screen, the width is 358.4 and the height is 358.4 × 77 / 512 ≈ 53.9.
		float languageText_Width = Screen.width * 0.35f;
		float languageText_Height = languageText_Width * 77 / 512;

		float languageText_Left = Screen.width * 0.302f;
		// The label is centred vertically at 10/115 of the screen height. At a height of 768, that
		// is about 66.8 minus half of 53.9, so the top is about 39.8; the left edge of 1024 ×
		// 0.302 is about 309.2.
		float languageText_Top = Screen.height * 10f / 115f - languageText_Height/2f;

		languageText_Rect = new Rect(languageText_Left, languageText_Top, languageText_Width, languageText_Height);
	}
}
