/*
 * Loading screen that starts an asynchronous load of the globalevent scene in Start. OnGUI draws a
 * bar whose width follows the load's progress, plus a loading caption image picked from the
 * Language value in PlayerPrefs. Update rereads that value every frame, so the caption follows a
 * change made during loading. Once the load is done, complete counts GUI passes up to DELAY, and
 * the bar is no longer drawn after that.
 */
using UnityEngine;
using System.Collections;

public class button1 : MonoBehaviour {

	Texture2D loadbar, loadbarbg;
	Rect barRect, barbgRect;
	GUIStyle barStyle, barbgStyle;
	
	//Loading Text Texture
	Texture2D loadingText_EN;
	Texture2D loadingText_ES;
	Texture2D loadingText_FR;
	Texture2D loadingText_IT;
	Texture2D loadingText_PT;
	Texture2D loadingText_RU;
	GUIStyle loadingText_ENStyle;
	GUIStyle loadingText_ESStyle;
	GUIStyle loadingText_FRStyle;
	GUIStyle loadingText_ITStyle;
	GUIStyle loadingText_PTStyle;
	GUIStyle loadingText_RUStyle;
	
	Rect loadingText_Rect;
	
	
	bool isLoadScene = false;
	
	public AsyncOperation async;
	public int complete = 0;
	/// <summary>
	/// Counted in OnGUI calls, which can come several times per frame, not in frames.
	/// </summary>
	private int DELAY = 60;
	
	string previousLang;
	string currentLang;
	
	public GameObject Loading_CanvasEnglish;
	public GameObject Loading_CanvasFrench;
	public GameObject Loading_CanvasSpanish;
	public GameObject Loading_CanvasItalian;
	public GameObject Loading_CanvasPortuguese;
	public GameObject Loading_CanvasRussian;
	
	// Use this for initialization
	void Awake(){

	}
	void Start () {
		MakeGUI ();
		previousLang = PlayerPrefs.GetString("Language", "English");		
		SetLangButton (previousLang);

		// The background starts a quarter of the way across and two thirds of the way down, and
		// the bar sits 1.5 percent of the screen height further right and down; Screen.height/3 is
		// integer division. On 1920 by 1080 this gives 480,720 for the background and 496.2,736.2
		// for the bar.
		float barX = (Screen.width-Screen.width*0.5f)/2+Screen.height*1.5f/100;
		float barY = Screen.height/3*2+Screen.height*1.5f/100;
		float barbgX = (Screen.width-Screen.width*0.5f)/2;
		float barbgY = Screen.height/3*2;
		float barbgW = Screen.width*0.45f;
		float barbgH = Screen.height*3.5f/100;
		float barW = Screen.width*0.55f;
		float barH = Screen.height*0.07f;
		
		loadbar = Resources.Load("Images/GUI/bar") as Texture2D;
		loadbarbg = Resources.Load("Images/GUI/bar_bg") as Texture2D;
		
		barStyle = new GUIStyle();
		barStyle.alignment = TextAnchor.MiddleCenter;
		barStyle.normal.background = loadbar;
		
		barbgStyle = new GUIStyle();
		barbgStyle.alignment = TextAnchor.MiddleCenter;
		barbgStyle.normal.background = loadbarbg;
		
		// barRect takes the barbg width and height, and barbgRect takes the bar ones; OnGUI
		// replaces barRect's width on every pass.
		barRect = new Rect(barX, barY, barbgW, barbgH);
		barbgRect = new Rect(barbgX, barbgY, barW, barH);
		// StartCoroutine runs StartLoad up to its first yield, so async is assigned before the
		// first OnGUI call reads it.
		StartCoroutine("StartLoad","globalevent");
	}
	
	
	void Update () {		
		currentLang = PlayerPrefs.GetString("Language", "English");
	}
	
	private IEnumerator StartLoad(string scene)
	{
		// The flag makes a second start do nothing and also lets OnGUI draw the filled bar.
		if(!isLoadScene) {
			isLoadScene = true;
			async = Application.LoadLevelAsync(scene);
		
			while (!async.isDone) {
				// Yielding any value, such as true, just resumes on the next frame.
				yield return true;
			}				
		}

	}
	void OnGUI()
	{
		SetLangButton (currentLang);
		if(async.isDone)
		{
			// Clamped so the counter stops at DELAY; once complete reaches DELAY, the block below
			// no longer draws.
			complete++;
			
			if(complete>DELAY) {
				complete = DELAY;
			}
		}

		if(complete < DELAY)
		{
				GUI.depth = -10;
				GUI.Label(barbgRect, string.Empty, barbgStyle);

				if(isLoadScene) {
					// The width is 59 percent of the screen width times progress, so at progress
					// 0.5 on a screen 1920 wide it is 566.4.
					barRect.width = Screen.width*0.59f*async.progress;
					GUI.Label(barRect, string.Empty, barStyle);
				}
		}
	}

	void SetLangButton(string lang){
		// Korean and any unlisted value fall back to the English caption.
		switch (lang) {
		case "English":
			GUI.Label(loadingText_Rect, string.Empty, loadingText_ENStyle);
			break;
		case "Korean":
			GUI.Label(loadingText_Rect, string.Empty, loadingText_ENStyle);
			break;
		case "French":
			GUI.Label(loadingText_Rect, string.Empty, loadingText_FRStyle);
			break;
		case "Spanish":
			GUI.Label(loadingText_Rect, string.Empty, loadingText_ESStyle);
			break;
		case "Italian":
			GUI.Label(loadingText_Rect, string.Empty, loadingText_ITStyle);
			break;
		case "Portuguese":
			GUI.Label(loadingText_Rect, string.Empty, loadingText_PTStyle);
			break;
		case "Russian":
			GUI.Label(loadingText_Rect, string.Empty, loadingText_RUStyle);
			break;
		default:
			GUI.Label(loadingText_Rect, string.Empty, loadingText_ENStyle);
			break;
		}
	}

	//GUI생성
	public void MakeGUI()
	{	
		//Loading Text 로딩하기
		//-- 영어
		loadingText_EN = Resources.Load("Images/GUI/Another/loadingText_EN") as Texture2D;
		//-- 스페인어
		loadingText_ES = Resources.Load("Images/GUI/Another/loadingText_ES") as Texture2D;
		//-- 프랑스
		loadingText_FR = Resources.Load("Images/GUI/Another/loadingText_FR") as Texture2D;
		//-- 이탈리아
		loadingText_IT = Resources.Load("Images/GUI/Another/loadingText_IT") as Texture2D;
		//-- 포르투갈어
		loadingText_PT = Resources.Load("Images/GUI/Another/loadingText_PT") as Texture2D;
		//-- 러시아
		loadingText_RU = Resources.Load("Images/GUI/Another/loadingText_RU") as Texture2D;
		
		loadingText_ENStyle = new GUIStyle();
		loadingText_ENStyle.alignment = TextAnchor.MiddleCenter;
		loadingText_ENStyle.normal.background = loadingText_EN;
		
		loadingText_ESStyle = new GUIStyle();
		loadingText_ESStyle.alignment = TextAnchor.MiddleCenter;
		loadingText_ESStyle.normal.background = loadingText_ES;
		
		loadingText_FRStyle = new GUIStyle();
		loadingText_FRStyle.alignment = TextAnchor.MiddleCenter;
		loadingText_FRStyle.normal.background = loadingText_FR;
		
		loadingText_ITStyle = new GUIStyle();
		loadingText_ITStyle.alignment = TextAnchor.MiddleCenter;
		loadingText_ITStyle.normal.background = loadingText_IT;
		
		loadingText_PTStyle = new GUIStyle();
		loadingText_PTStyle.alignment = TextAnchor.MiddleCenter;
		loadingText_PTStyle.normal.background = loadingText_PT;
		
		loadingText_RUStyle = new GUIStyle();
		loadingText_RUStyle.alignment = TextAnchor.MiddleCenter;
		loadingText_RUStyle.normal.background = loadingText_RU;
		
		// The caption is 30 percent of the screen wide, its height is 50/512 of that width, and it
		// is centred across and placed 53/115 of the way down; on 1920 by 1080 that gives 576 by
		// 56.25 at about 672,497.7.
		float stageWidth = Screen.width*30f/100;
		float stageHeight = stageWidth*50f/512;
		
		float stageX = (Screen.width*50f/100)-(stageWidth/2);
		float stageY = Screen.height*53f/115;
		
		loadingText_Rect = new Rect(stageX, stageY, stageWidth, stageHeight);
	}
}
