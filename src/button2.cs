/*
 * Loading screen that starts an asynchronous load of the globalsmart scene in Start and, on each
 * GUI pass, draws a progress bar sized from the load's progress. It also draws a caption image
 * chosen from the Language value in PlayerPrefs, which Update rereads every frame. After the load
 * finishes, complete counts GUI passes up to DELAY, and the bar is hidden once it gets there.
 */
using UnityEngine;
using System.Collections;

public class button2 : MonoBehaviour {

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
	/// Measured in OnGUI calls rather than frames, since OnGUI can run several times per frame.
	/// </summary>
	private int DELAY = 30;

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

		// The background is placed a quarter of the way across at two thirds of the height (with
		// integer division by 3), and the bar is offset right and down by 1.5 percent of the
		// height; at 1280 by 720 that is 320,480 and 330.8,490.8.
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
		
		// The sizes are crossed over, with barRect using the barbg values and barbgRect the bar
		// values; barRect's width is overwritten in OnGUI.
		barRect = new Rect(barX, barY, barbgW, barbgH);
		barbgRect = new Rect(barbgX, barbgY, barW, barH);
		// StartLoad runs synchronously to its first yield, which assigns async before OnGUI first
		// reads it.
		StartCoroutine("StartLoad","globalsmart");
	}
	
	
	void Update () {		
		currentLang = PlayerPrefs.GetString("Language", "English");
	}
	
	private IEnumerator StartLoad(string scene)
	{
		// Ensures a single load, and OnGUI also checks this flag before drawing the filled bar.
		if(!isLoadScene) {
			isLoadScene = true;
			async = Application.LoadLevelAsync(scene);
		
			while (!async.isDone) {
				// Yielding true only waits for the next frame.
				yield return true;
			}				
		}
		
	}
	void OnGUI()
	{
		SetLangButton (currentLang);
		if(async.isDone)
		{
			// The counter is capped at DELAY, and reaching DELAY stops the drawing below.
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
					// At progress 0.25 on a screen 1280 wide, the bar is 1280 × 0.59 × 0.25 =
					// 188.8 pixels.
					barRect.width = Screen.width*0.59f*async.progress;
					GUI.Label(barRect, string.Empty, barStyle);
				}
		}
	}

	void SetLangButton(string lang){
		// Korean and any unrecognised name show the English caption.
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
		
		// Width is 30 percent of the screen, and height keeps a 512 to 50 shape; at 1280 by 720
		// the rectangle is 384 by 37.5 at about 448,331.8, centred across.
		float stageWidth = Screen.width*30f/100;
		float stageHeight = stageWidth*50f/512;
		
		float stageX = (Screen.width*50f/100)-(stageWidth/2);
		float stageY = Screen.height*53f/115;
		
		loadingText_Rect = new Rect(stageX, stageY, stageWidth, stageHeight);
	}
}
