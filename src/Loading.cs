/*
 * Shows a loading screen while the "globalsmart" scene loads in the background. Start builds the
 * language text styles and the bar geometry from the screen size, reads the saved language, and
 * starts the StartLoad coroutine, which begins one asynchronous load and waits on it frame by
 * frame. Update copies the saved language into currentLang each frame. OnGUI then draws the
 * matching loading text, the bar background and a bar whose width follows the load progress. Once
 * the load is done, the bar is hidden after the complete counter reaches DELAY.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	private Texture2D loadbar;
	private Texture2D loadbarbg;

	private	Rect barRect;
	private Rect barbgRect;

    private	GUIStyle barStyle;
    private GUIStyle barbgStyle;

    private Texture2D loadingText_EN;
    private Texture2D loadingText_ES;
    private Texture2D loadingText_FR;
    private Texture2D loadingText_IT;
    private Texture2D loadingText_PT;
    private Texture2D loadingText_RU;

    private GUIStyle loadingText_ENStyle;
    private GUIStyle loadingText_ESStyle;
    private GUIStyle loadingText_FRStyle;
    private GUIStyle loadingText_ITStyle;
    private GUIStyle loadingText_PTStyle;
    private GUIStyle loadingText_RUStyle;

	private	Rect loadingText_Rect;
    
    private bool isLoadScene = false;

    public AsyncOperation async;

    /// <summary>
    /// Counts OnGUI calls after the load has finished, capped at DELAY; the bar is drawn only while
    /// it is below DELAY. OnGUI can run several times per frame, so this is a count of GUI passes,
    /// not of frames.
    /// </summary>
    public int complete;
    private int DELAY = 60;

    private string previousLang;
    private string currentLang;

    public GameObject Loading_CanvasEnglish;
    public GameObject Loading_CanvasFrench;
    public GameObject Loading_CanvasSpanish;
    public GameObject Loading_CanvasItalian;
    public GameObject Loading_CanvasPortuguese;
    public GameObject Loading_CanvasRussian;

    void Awake(){
		
	}
    
	// Initialize
	void Start () {
        // Make GUI
        this.MakeGUI();
        
        previousLang = PlayerPrefs.GetString("Language", "English");
        this.SetLangButton(previousLang);

		// Calcuate Loading bar position
		float loadbarX = ((Screen.width-Screen.width*0.5f)/2f) + (Screen.height*15f)/1000f;
		// Screen.height/3 is integer division done before the multiply, so on a 500 pixel tall
		// screen the background's top is 166*2 = 332, not 333.3. The bar itself sits 1.5% of the
		// height lower and further right.
		float loadbarY = (Screen.height/3*2) + (Screen.height*15f)/1000f;

		// (W - 0.5W)/2 is a quarter of the width: on a 1000 pixel wide screen the background
		// starts at x = 250 and is 550 wide, while the bar starts at 250 plus the height offset.
		float loadbarbgX = (Screen.width-Screen.width*0.5f)/2f;
		float loadbarbgY = (Screen.height/3*2);

		float loadbarW = Screen.width*0.45f;
		float loadbarH = (Screen.height*0.035f);
		float loadbarbgW = Screen.width*0.55f;
		float loadbarbgH = (Screen.height*0.07f);

		// load image(source, Loading Bar)
		loadbar = Resources.Load("Images/GUI/bar") as Texture2D;
		loadbarbg = Resources.Load("Images/GUI/bar_bg") as Texture2D;

		barStyle = new GUIStyle();
		barStyle.alignment = TextAnchor.MiddleCenter;
		barStyle.normal.background = loadbar;

		barbgStyle = new GUIStyle();
		barbgStyle.alignment = TextAnchor.MiddleCenter;
		barbgStyle.normal.background = loadbarbg;

		barRect = new Rect(loadbarX, loadbarY, loadbarW, loadbarH);
		barbgRect = new Rect(loadbarbgX, loadbarbgY, loadbarbgW, loadbarbgH);

        // StartCoroutine runs StartLoad up to its first yield right away, so async is already set
        // when OnGUI first reads it.
        StartCoroutine("StartLoad", "globalsmart");
    }

    void Update()
    {
        // Reread every frame so that a language saved elsewhere is picked up by the next OnGUI
        // pass.
        currentLang = PlayerPrefs.GetString("Language", "English");
    }

    // Start Load
    private IEnumerator StartLoad(string scene) {

		// The flag makes any later start of this coroutine do nothing, so only one load of the
		// scene is begun.
		if(isLoadScene == false)
		{
			isLoadScene = true;
			async = Application.LoadLevelAsync (scene);
			while (!async.isDone)
			{
				// Yields one frame at a time until the load reports done; the coroutine then ends.
				yield return true;
			}
		}
	}

	void OnGUI () {
            this.SetLangButton(currentLang);
            // particular time
            if (async.isDone){
                complete++;
                if (complete > DELAY) complete = DELAY;
            }

            if (complete < DELAY){
                GUI.depth = -10;
                GUI.Label(barbgRect, "", barbgStyle);

                if (isLoadScene){
                    // Width follows progress from 0 to 1: at 0.5 on a 1000 pixel wide screen the
                    // bar is 590 * 0.5 = 295 wide. Its x, y and height stay as set in Start.
                    barRect.width =  (Screen.width*0.59f) * async.progress;
                    GUI.Label(barRect, "", barStyle);
                }
            }
	}

    void SetLangButton(string lang){
        // Korean, and any unknown or null name, falls to the English style.
        switch (lang){
            case "English":
                GUI.Label(loadingText_Rect, "", loadingText_ENStyle);
                break;

            case "Korean":
                GUI.Label(loadingText_Rect, "", loadingText_ENStyle);
                break;

            case "French":
                GUI.Label(loadingText_Rect, "", loadingText_FRStyle);
                break;

            case "Spanish":
                GUI.Label(loadingText_Rect, "", loadingText_ESStyle);
                break;

            case "Italian":
                GUI.Label(loadingText_Rect, "", loadingText_ITStyle);
                break;

            case "Portuguese":
                GUI.Label(loadingText_Rect, "", loadingText_PTStyle);
                break;

            case "Russian":
                GUI.Label(loadingText_Rect, "", loadingText_RUStyle);
                break;

            default :
                GUI.Label(loadingText_Rect, "", loadingText_ENStyle);
                break;
        }
    }

    public void MakeGUI()
    {
        // Each language image is loaded from Resources once. The styles below use these images as
        // backgrounds, and SetLangButton picks among the styles.
        loadingText_EN = Resources.Load("Images/GUI/Another/loadingText_EN") as Texture2D;
        loadingText_ES = Resources.Load("Images/GUI/Another/loadingText_ES") as Texture2D;
        loadingText_FR = Resources.Load("Images/GUI/Another/loadingText_FR") as Texture2D;
        loadingText_IT = Resources.Load("Images/GUI/Another/loadingText_IT") as Texture2D;
        loadingText_PT = Resources.Load("Images/GUI/Another/loadingText_PT") as Texture2D;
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

        // The label is 30% of the screen wide with a 512:50 aspect ratio and is centered
        // horizontally. At 1024 wide it is 307.2 by 30 pixels starting at x = 358.4, and its top
        // is at 53/115 of the height.
        float rectW = Screen.width * 0.3f;
        float rectH = rectW * 50 / 512;
        float rectX = (Screen.width * 0.5f) - (rectW / 2);
        float rectY = Screen.height * 53f/115f;
        loadingText_Rect = new Rect(rectX, rectY, rectW, rectH);
    }
}
