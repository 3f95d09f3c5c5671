/*
 * Draws the replay, help and home buttons with Unity's immediate-mode GUI, plus a two-page help
 * panel. Start loads the button textures, builds GUIStyles from them and then computes
 * screen-relative rectangles. That order matters because the rectangle step reads GetMarkerA's
 * size. Each OnGUI pass polls GetTrackerState, which also sets ContentID, and then picks the
 * Target whose ContentIDScript carries that ID. Replay is active only while that target's "enter"
 * animation is not playing, and a replay click sets the public flags replay_onclick and
 * replay_onclick1, which this class never clears. Setting help_onclick hides the top buttons and
 * shows the help pages, whose textures SetHelpTexture reloads for the saved language.
 */
using UnityEngine;
using Vuforia;

public class Help_ExitScript : MonoBehaviour {

	/// <summary>
	/// MakeBtnStyle uses each A texture as a style's normal background and each D texture as its
	/// pressed background; ReplayD also serves as the greyed replay button.
	/// </summary>
	Texture2D ReplayA;
	Texture2D ReplayD;
	Texture2D HelpA;
	Texture2D HelpD;
	Texture2D HomeA;
	Texture2D HomeD;
	/// <summary>
	/// HelpHome and HelpMain stay null until SetHelpTexture runs, which happens only while help is
	/// open.
	/// </summary>
	Texture2D HelpHome;
	Texture2D HelpMain;
	Texture2D HelpRightA;
	Texture2D HelpRightD;
	Texture2D HelpLeftA;
	Texture2D HelpLeftD;
	Texture2D CloseA;
	Texture2D CloseD;
	Texture2D GetMarkerA;
	Texture2D GetMarkerD;
	GUIStyle ReplayStyle;
	GUIStyle bReplayStyle;
	GUIStyle HelpStyle;
	GUIStyle HomeStyle;
	GUIStyle HelpHomeStyle;
	GUIStyle HelpMainStyle;
	GUIStyle HelpRightStyle;
	GUIStyle HelpLeftStyle;
	GUIStyle CloseStyle;
	GUIStyle GetMarkerStyle;
	Rect ReplayRect;
	Rect HelpRect;
	Rect HomeRect;
	Rect HelpHomeRect;
	Rect HelpMainRect;
	Rect HelpRightRect;
	Rect HelpLeftRect;
	Rect CloseRect;
	Rect GetMarkerRect;
	
	/// <summary>
	/// Targets holds the objects tagged "Target1", found once in Start, while GetTrackerState
	/// searches the "Target" tag on every call.
	/// </summary>
	GameObject[] Targets;
	/// <summary>
	/// Target keeps the last matched object across passes and is never reset to null here.
	/// </summary>
	GameObject Target;
	ContentIDScript script_ContentId;
	CheckMarkerScript checkMarkerScript;
	
	//Help Button
	public bool help_onclick;
	public bool replay_onclick;
	public bool replay_onclick1;
	public bool replay_ing;
	/// <summary>
	/// Page 1 shows the help home image with a right arrow and page 2 the main image with a left
	/// arrow. The value survives closing help, so reopening resumes on the last page.
	/// </summary>
	int PageCnt = 1;
	
	public int ContentID;
	
	string currentLang;
	string helpImgPath;

	void Start () {
		//Get Object transform
		Targets = GameObject.FindGameObjectsWithTag("Target1");
		// Requires an object tagged TrackerCheck that carries a CheckMarkerScript.
		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
		GetButtonTextureFromResource();
		MakeBtnStyle();
		GetButtonRect();
	}
	
	public void GetButtonTextureFromResource() {
		ReplayA 		= Resources.Load("Images/GUI/ReplayA") as Texture2D;
		ReplayD 		= Resources.Load("Images/GUI/ReplayD") as Texture2D;
		HelpA 			= Resources.Load("Images/GUI/HelpA") as Texture2D;
		HelpD 			= Resources.Load("Images/GUI/HelpD") as Texture2D;
		HomeA 			= Resources.Load("Images/GUI/HomeA") as Texture2D;
		HomeD 			= Resources.Load("Images/GUI/HomeD") as Texture2D;
		HelpRightA 		= Resources.Load("Images/GUI/helpRight") as Texture2D;
		HelpRightD 		= Resources.Load("Images/GUI/helpRight_gray") as Texture2D;
		HelpLeftA 		= Resources.Load("Images/GUI/helpLeft") as Texture2D;
		HelpLeftD 		= Resources.Load("Images/GUI/helpLeft_gray") as Texture2D;
		CloseA 			= Resources.Load("Images/GUI/close") as Texture2D;
		CloseD 			= Resources.Load("Images/GUI/close_gray") as Texture2D;
		// Loaded here so GetButtonRect can read its aspect ratio; SetHelpTexture later swaps in
		// the language-specific copy.
		GetMarkerA 		= Resources.Load("Images/GUI/English/getMarker") as Texture2D;
	}
	
	public void MakeBtnStyle() {
		ReplayStyle 							= new GUIStyle();	
		ReplayStyle.alignment  					= TextAnchor.MiddleCenter;
		ReplayStyle.normal.background 			= ReplayA;
		ReplayStyle.active.background 			= ReplayD;
		
		// bReplayStyle has no active background, so the greyed replay button looks the same when
		// pressed.
		bReplayStyle 							= new GUIStyle();	
		bReplayStyle.alignment  				= TextAnchor.MiddleCenter;
		bReplayStyle.normal.background 			= ReplayD;
		
		HelpStyle 								= new GUIStyle();	
		HelpStyle.alignment  					= TextAnchor.MiddleCenter;
		HelpStyle.normal.background 			= HelpA;
		HelpStyle.active.background 			= HelpD;
		
		HomeStyle 								= new GUIStyle();	
		HomeStyle.alignment  					= TextAnchor.MiddleCenter;
		HomeStyle.normal.background 			= HomeA;
		HomeStyle.active.background 			= HomeD;
		
		// The backgrounds for these two styles and for GetMarkerStyle are assigned later in
		// SetHelpTexture.
		HelpHomeStyle 							= new GUIStyle();	
		HelpHomeStyle.alignment  				= TextAnchor.MiddleCenter;
		HelpMainStyle 							= new GUIStyle();	
		HelpMainStyle.alignment  				= TextAnchor.MiddleCenter;
		
		HelpRightStyle 							= new GUIStyle();	
		HelpRightStyle.alignment  				= TextAnchor.MiddleCenter;
		HelpRightStyle.normal.background 		= HelpRightA;
		HelpRightStyle.active.background 		= HelpRightD;
		
		HelpLeftStyle 							= new GUIStyle();	
		HelpLeftStyle.alignment  				= TextAnchor.MiddleCenter;
		HelpLeftStyle.normal.background 		= HelpLeftA;
		HelpLeftStyle.active.background 		= HelpLeftD;
		
		CloseStyle 								= new GUIStyle();	
		CloseStyle.alignment  					= TextAnchor.MiddleCenter;
		CloseStyle.normal.background 			= CloseA;
		CloseStyle.active.background 			= CloseD;
		
		GetMarkerStyle 							= new GUIStyle();	
		GetMarkerStyle.alignment  				= TextAnchor.MiddleCenter;
	}
	
	public void GetButtonRect() {
		// The margin is a fixed pixel count and does not scale with the screen.
		float margin 					= 10.0f;	
		
		float ReplayWidth 				= Screen.width * 0.06f;
		float ReplayHeight 				= ReplayWidth;
		// With Screen.width 1000, every button is 60 wide: Replay starts at x 780, Help at 850 and
		// Home at 920. That leaves 10 px gaps between buttons and 20 px at the right edge.
		float ReplayX 					= Screen.width - ReplayWidth * 3 - margin * 4;
		float ReplayY 					= margin * 2;
		ReplayRect 						= new Rect(ReplayX, ReplayY, ReplayWidth, ReplayHeight);
		
		float HelpWidth 				= Screen.width * 0.06f;
		float HelpHeight 				= HelpWidth;
		float HelpX 					= Screen.width - HelpWidth * 2 - margin * 3;
		float HelpY 					= margin * 2;
		HelpRect 						= new Rect(HelpX, HelpY, HelpWidth, HelpHeight);
		
		float HomeWidth 				= Screen.width * 0.06f;
		float HomeHeight 				= HomeWidth;
		float HomeX 					= Screen.width - HomeWidth - margin * 2;
		float HomeY 					= margin * 2;
		HomeRect 						= new Rect(HomeX, HomeY, HomeWidth, HomeHeight);
		
		float HelpHomeWidth 			= Screen.width * 1.0f;
		float HelpHomeHeight 			= Screen.height * 1.0f;
		float HelpHomeX 				= 0;
		float HelpHomeY 				= 0;
		HelpHomeRect 					= new Rect(HelpHomeX, HelpHomeY, HelpHomeWidth, HelpHomeHeight);
		
		float HelpMainWidth 			= Screen.width * 1.0f;
		float HelpMainHeight 			= Screen.height * 1.0f;
		float HelpMainX 				= 0;
		float HelpMainY 				= 0;
		HelpMainRect 					= new Rect(HelpMainX, HelpMainY, HelpMainWidth, HelpMainHeight);
		
		float HelpRightWidth 			= Screen.width * 0.07f;
		// Both the width and the height come from Screen.width, so the arrows keep a 1:2 shape on
		// any aspect ratio.
		float HelpRightHeight 			= Screen.width * 0.14f;
		float HelpRightX 				= HelpHomeRect.width - HelpRightWidth - margin * 10;
		// This centres the arrow vertically. With a 1000x600 screen the height is 140, so y = (600
		// - 140) / 2 = 230.
		float HelpRightY 				= (HelpHomeRect.height - HelpRightHeight) * 0.5f;
		HelpRightRect 					= new Rect(HelpRightX, HelpRightY, HelpRightWidth, HelpRightHeight);
		
		// The left arrow mirrors the right one, using the same y and size, 100 px from the left
		// edge.
		float HelpLeftX 				= margin * 10;
		HelpLeftRect 					= new Rect(HelpLeftX, HelpRightY, HelpRightWidth, HelpRightHeight);
		
		float CloseWidth 				= Screen.width * 0.07f;
		float CloseHeight 				= CloseWidth;
		float CloseX 					= HelpHomeRect.width - CloseWidth - margin * 4;
		float CloseY 					= HelpHomeRect.y + margin * 4;
		CloseRect 						= new Rect(CloseX, CloseY, CloseWidth, CloseHeight);
		
		// This keeps the texture's aspect ratio. A 400x100 texture gives a ratio of 4, so on a
		// screen 1000 wide the button is 200 by 50.
		float ratio 					= (float)GetMarkerA.width / (float)GetMarkerA.height;
		float GetMarkerWidth 			= Screen.width * 0.2f;
		float GetMarkerHeight 			= GetMarkerWidth / ratio;
		float GetMarkerX 				= HelpHomeRect.x + margin * 4;
		float GetMarkerY 				= HelpHomeRect.y + margin * 4;
		GetMarkerRect 					= new Rect(GetMarkerX, GetMarkerY, GetMarkerWidth, GetMarkerHeight);
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	public void OnGUI() {
		// GetTrackerState overwrites ContentID as a side effect and is called again below in the
		// same pass.
		if(GetTrackerState())
		{
			for(int i=0;i<Targets.Length;i++)
			{
				script_ContentId = Targets[i].GetComponentInChildren<ContentIDScript>();
				// Each Target1 object needs a ContentIDScript in its hierarchy. If several objects
				// match, the last one in the array wins.
				if(ContentID == script_ContentId.ContentID)
				{
					Target = Targets[i];
				}
			}
		}
		
	// Target can still be unset here when only the marker checker reports showing and no target
	// has matched yet; the replay button is greyed then.
	if(GetTrackerState() || checkMarkerScript.IsShowing())
	{
		if(Target != null && !Target.transform.animation.IsPlaying("enter"))
		{
			// Because of short-circuiting, no button is drawn at all while help is open.
			if (!help_onclick && GUI.Button (ReplayRect, string.Empty, ReplayStyle))
			{
				audio.Play();
				replay_onclick = true;
				replay_onclick1 = true;
			}
		}
		else
		{
			// The greyed button is drawn only to keep the layout, and clicking it does nothing.
			if (!help_onclick && GUI.Button (ReplayRect, string.Empty, bReplayStyle))
			{
				
			}
		}
	}
	else
	{
		if (!help_onclick && GUI.Button (ReplayRect, string.Empty, bReplayStyle))
		{
			
		}
	}
		
		if (!help_onclick && GUI.Button (HelpRect, string.Empty, HelpStyle))
		{
			help_onclick = true;
			audio.Play();
		}
		
		if (!help_onclick && GUI.Button (HomeRect, string.Empty, HomeStyle))
		{
			audio.Play();
			// The Menu scene loads at once, whereas Home_Button waits 0.2 s so its sound can play.
			Application.LoadLevel("Menu");
		}
		if (help_onclick)
		{
			// Resources.Load runs on every OnGUI pass while help is open, and OnGUI can run
			// several times per frame.
			SetHelpTexture();
			// These are separate ifs rather than else-if, so a right-arrow click raises PageCnt to
			// 2 and page 2 is drawn in the same pass.
			if (PageCnt == 1)
			{
				GUI.Label(HelpHomeRect, string.Empty, HelpHomeStyle);
				
				if (GUI.Button (HelpRightRect, string.Empty, HelpRightStyle))
				{
					audio.Play();
					PageCnt++;
				}
			}
			if (PageCnt == 2)
			{
				GUI.Label(HelpMainRect, string.Empty, HelpMainStyle);
				
				if (GUI.Button (HelpLeftRect, string.Empty, HelpLeftStyle))
				{
					audio.Play();
					PageCnt--;
				}
			}
			// The marker button appears on both pages and opens a web page in the system browser.
			if (GUI.Button (GetMarkerRect, string.Empty, GetMarkerStyle))
			{
				Application.OpenURL("http://marker-download.example/test/card/testpage.html");
			}
			if (GUI.Button (CloseRect, string.Empty, CloseStyle))
			{
				audio.Play();
				help_onclick = false;
			}
		}
	}
	
	//check if tracker Activate in Tracker Code
	public bool GetTrackerState()
	{
		GameObject[] obj;
		obj = GameObject.FindGameObjectsWithTag ("Target");
	
		foreach(GameObject x in obj)
		{
			DefaultTrackableEventHandler script;
			script =  x.GetComponentInChildren<DefaultTrackableEventHandler>();
			// The first Target-tagged object whose flag is set wins. If none is set, the method
			// returns false and leaves ContentID unchanged.
			if (script.markerfindFlag == true){
				ContentID = (int)script.pageID;
				return true;
			}
		}
	
		return false;
	}
	
	void SetHelpTexture() {
		
		// English is used when no language has been saved.
		currentLang = PlayerPrefs.GetString("Language", "English");
		
		if(currentLang.Equals("Korean")) {
			helpImgPath = "Images/GUI/" + currentLang + "/";
		} else if(currentLang.Equals("French")) {
			helpImgPath = "Images/GUI/" + currentLang + "/";
		} else if(currentLang.Equals("Spanish")) {
			helpImgPath = "Images/GUI/" + currentLang + "/";
		} else if(currentLang.Equals("Italian")) {
			helpImgPath = "Images/GUI/" + currentLang + "/";
		} else if(currentLang.Equals("Portuguese")) {
			helpImgPath = "Images/GUI/" + currentLang + "/";
		} else if(currentLang.Equals("Russian")) {
			helpImgPath = "Images/GUI/" + currentLang + "/";
		} else {
			helpImgPath = "Images/GUI/English/";
		}
		
		HelpHome 						= Resources.Load(helpImgPath +"helpBox_home") as Texture2D;
		HelpMain 						= Resources.Load(helpImgPath +"helpBox_main") as Texture2D;
		GetMarkerA 						= Resources.Load(helpImgPath + "getMarker") as Texture2D;
		GetMarkerD 						= Resources.Load(helpImgPath + "getMarker_gray") as Texture2D;
		
		HelpHomeStyle.normal.background = HelpHome;
		HelpMainStyle.normal.background = HelpMain;
		GetMarkerStyle.normal.background = GetMarkerA;
		GetMarkerStyle.active.background = GetMarkerD;
	}
}
