/*
 * Draws a slide-in button menu for an AR scene with Unity's immediate-mode GUI, and takes, saves
 * and shares screenshots on Android. Start loads textures, builds styles and fixed popup
 * rectangles once. Update then recomputes the menu button rectangles every frame, sliding them in
 * or out over FRAME_RATE steps counted in cnt. OnGUI shows the menu only while a marker is
 * tracked, with scriptNum (set by IsTracking) choosing which animation buttons appear; those
 * buttons only set the public flags and play audio. The camera button starts CapturePhoto, which
 * blocks Save and Share through photoState until the PNG bytes are ready; Save and Share then
 * write the file and notify Android through Java intents.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using Vuforia;

/// <summary>
/// Needs an AudioSource on the same object and scene objects tagged Target1, Scan, Target,
/// GUI_event and TrackerCheck; Start dereferences each lookup directly, so a missing one throws.
/// </summary>
public class BasebuttonScript : MonoBehaviour
{
	public bool onclick;
	public bool onclick_02;
	public bool walk;
	public bool eat_1;
	public bool roar;
	/// <summary>
	/// Guards the automatic switch to walking so it happens once per content, not on every GUI
	/// event.
	/// </summary>
	public bool walk_onClick;
	/// <summary>
	/// True while the menu is open or sliding open; false while it is closed or sliding closed.
	/// </summary>
	private bool menu_open = true;
	private bool menu_start = true;
	/// <summary>
	/// False until the first GUI pass of a tracking session resets the flags; cleared again when
	/// tracking is lost.
	/// </summary>
	public bool bContent;
	/// <summary>
	/// Page ID of the tracked marker, written by IsTracking; makeButtons handles 1–50.
	/// </summary>
	public int scriptNum;
	/// <summary>
	/// Last page whose content was reset, so a changed marker can be told from the same one found
	/// again.
	/// </summary>
	private int preNum;
	/// <summary>
	/// Slide step from 0 to FRAME_RATE; 0 is the start of a slide, FRAME_RATE its end.
	/// </summary>
	public float cnt;
	/// <summary>
	/// Number of Update frames one slide takes; it is a step count, not frames per second.
	/// </summary>
	private float FRAME_RATE = 10f;
	private GameObject SacnObj;
	private Texture2D MenuA;
	private Texture2D MenuD;
	private Texture2D Menubar;
	private Texture2D EatA;
	private Texture2D EatD;
	private Texture2D RoarA;
	private Texture2D RoarD;
	private Texture2D EventA;
	private Texture2D EventD;
	private Texture2D SizeA;
	private Texture2D SizeD;
	private Rect MenuRect;
	private Rect MenubarRect;
	private Rect WalkRect;
	private Rect EatRect;
	private Rect RoarRect;
	private Rect EventRect;
	private GUIStyle MenuStyle;
	private GUIStyle MenubarStyle;
	private GUIStyle EatStyle;
	private GUIStyle RoarStyle;
	private GUIStyle EventStyle;
	private GUIStyle SizeStyle;
	private Texture2D CameraA;
	private Texture2D CameraD;
	private Rect CameraRect;
	private GUIStyle CameraStyle;
	private GameObject[] objs;
	/// <summary>
	/// Folder as a file-system path for File.WriteAllBytes; PHOTO_FILE_PATH names the same folder
	/// as a URI for Android intents.
	/// </summary>
	private static string PHOTO_PATH;
	private static string PHOTO_FILE_PATH;
	private Texture2D PhotoBox;
	private Texture2D PhotoSaveA;
	private Texture2D PhotoSaveD;
	private Texture2D PhotoShareA;
	private Texture2D PhotoShareD;
	private Texture2D PhotoCapture;
	private Texture2D PhotoSaved;
	private Texture2D PhotoBack;
	private Texture2D CloseA;
	private Texture2D CloseD;
	private GUIStyle PhotoBoxStyle;
	private GUIStyle PhotoSaveStyle;
	private GUIStyle PhotoShareStyle;
	private GUIStyle PhotoCaptureStyle;
	private GUIStyle PhotoSavedStyle;
	private GUIStyle PhotoBackStyle;
	private GUIStyle CloseStyle;
	private GUIStyle CloseAni;
	private Rect PhotoBoxRect;
	private Rect PhotoSaveRect;
	private Rect PhotoShareRect;
	private Rect PhotoCaptureRect;
	private Rect PhotoSavedRect;
	private Rect PhotoBackRect;
	private Rect CloseRect;
	private GameObject obj_Help;
	private Help_ExitScript script_Help;
	private CheckMarkerScript checkMarkerScript;
	private bool close_Onclick;
	public bool photo_Onclick;
	private bool photosave_Onclick;
	public bool photo_Show;
	private Camera[] cameras;
	private Camera photoCam;
	private string photoName;
	/// <summary>
	/// PNG bytes of the last capture, written by Save and Share.
	/// </summary>
	private byte[] photoByte;
	/// <summary>
	/// 1 from the camera press until CapturePhoto finishes, otherwise 0.
	/// </summary>
	private int photoState;
	private Texture2D photoTex;
	private RenderTexture renderTex;
	private AudioClip clickSound;
	private AudioClip shutterSound;
	/// <summary>
	/// Seconds the "saved" popup has been shown; reset to 0 whenever it is hidden.
	/// </summary>
	private float saveCnt;
	private GameObject[] Targets;
	private GameObject Target;
	private ContentIDScript script_ContentId;
	private string currentLang;
	private string photoPopupImgPath;

	private void Start ()
	{
		// GetButtonTextureFromResource must run before MakeBtnStyle, because the styles copy the
		// texture references loaded there.
		Targets = GameObject.FindGameObjectsWithTag ("Target1");
		GetButtonTextureFromResource ();
		MakeBtnStyle ();
		SacnObj = GameObject.FindGameObjectWithTag ("Scan");
		SacnObj.transform.animation ["ani01"].wrapMode = WrapMode.Loop;
		BasebuttonScript.PHOTO_PATH = "/mnt/sdcard/DCIM/ARCard/";
		BasebuttonScript.PHOTO_FILE_PATH = "file:///sdcard/DCIM/ARCard/";
		objs = GameObject.FindGameObjectsWithTag ("Target");
		obj_Help = GameObject.FindGameObjectWithTag ("GUI_event");
		script_Help = obj_Help.GetComponent<Help_ExitScript> ();
		checkMarkerScript = GameObject.FindGameObjectWithTag ("TrackerCheck").GetComponent<CheckMarkerScript> ();
		this.cameras = Camera.allCameras;
		// If several cameras are tagged MainCamera, the last one in the list is used for photos.
		for (int i = 0; i < this.cameras.Length; i++) {
			if (this.cameras [i].tag == "MainCamera") {
				this.photoCam = this.cameras [i];
			}
		}
		// Creates the photo folder up front so File.WriteAllBytes in OnGUI finds it.
		DirectoryInfo directoryInfo = new DirectoryInfo (BasebuttonScript.PHOTO_PATH);
		if (!directoryInfo.Exists) {
			directoryInfo.Create ();
		}
		GetTextureFromResource ();
		MakeGUIStyle ();
		// Popup rectangles use the screen size at Start only and are not recomputed later.
		GetGUIRect ();
		this.clickSound = (Resources.Load ("Sound/click") as AudioClip);
		this.shutterSound = (Resources.Load ("Sound/shutter") as AudioClip);
		// Loop off and stopped, so each assigned clip plays once per click.
		base.transform.audio.loop = false;
		base.transform.audio.Stop ();
	}
	public void GetButtonTextureFromResource ()
	{
		this.MenuA = (Resources.Load ("Images/GUI/hidden_btn") as Texture2D);
		this.MenuD = (Resources.Load ("Images/GUI/show_btn") as Texture2D);
		this.Menubar = (Resources.Load ("Images/GUI/Bt_bg") as Texture2D);
		this.EatA = (Resources.Load ("Images/GUI/EatA") as Texture2D);
		this.EatD = (Resources.Load ("Images/GUI/EatD") as Texture2D);
		this.RoarA = (Resources.Load ("Images/GUI/RoarA") as Texture2D);
		this.RoarD = (Resources.Load ("Images/GUI/RoarD") as Texture2D);
		this.EventA = (Resources.Load ("Images/GUI/EventA") as Texture2D);
		this.EventD = (Resources.Load ("Images/GUI/EventD") as Texture2D);
		this.CameraA = (Resources.Load ("Images/GUI/CameraA") as Texture2D);
		this.CameraD = (Resources.Load ("Images/GUI/CameraD") as Texture2D);
		this.SizeA = (Resources.Load ("Images/GUI/sizeA") as Texture2D);
		this.SizeD = (Resources.Load ("Images/GUI/sizeD") as Texture2D);
	}
	/// <summary>
	/// Buttons show the A texture normally and the D texture while pressed; MenuStyle's background
	/// is swapped between MenuA and MenuD by makeButtons.
	/// </summary>
	public void MakeBtnStyle ()
	{
		this.MenuStyle = new GUIStyle ();
		this.MenuStyle.alignment = TextAnchor.MiddleCenter;
		this.MenuStyle.normal.background = this.MenuD;
		this.MenubarStyle = new GUIStyle ();
		this.MenubarStyle.alignment = TextAnchor.MiddleCenter;
		this.MenubarStyle.normal.background = this.Menubar;
		this.EatStyle = new GUIStyle ();
		this.EatStyle.alignment = TextAnchor.MiddleCenter;
		this.EatStyle.normal.background = this.EatA;
		this.EatStyle.active.background = this.EatD;
		this.RoarStyle = new GUIStyle ();
		this.RoarStyle.alignment = TextAnchor.MiddleCenter;
		this.RoarStyle.normal.background = this.RoarA;
		this.RoarStyle.active.background = this.RoarD;
		this.SizeStyle = new GUIStyle ();
		this.SizeStyle.alignment = TextAnchor.MiddleCenter;
		this.SizeStyle.normal.background = this.SizeA;
		this.SizeStyle.active.background = this.SizeD;
		this.EventStyle = new GUIStyle ();
		this.EventStyle.alignment = TextAnchor.MiddleCenter;
		this.EventStyle.normal.background = this.EventA;
		this.EventStyle.active.background = this.EventD;
		this.CameraStyle = new GUIStyle ();
		this.CameraStyle.alignment = TextAnchor.MiddleCenter;
		this.CameraStyle.normal.background = this.CameraA;
		this.CameraStyle.active.background = this.CameraD;
	}
	private void GetTextureFromResource ()
	{
		this.PhotoSaveA = (Resources.Load ("Images/GUI/captureSaveA") as Texture2D);
		this.PhotoSaveD = (Resources.Load ("Images/GUI/captureSaveD") as Texture2D);
		this.PhotoShareA = (Resources.Load ("Images/GUI/captureShareA") as Texture2D);
		this.PhotoShareD = (Resources.Load ("Images/GUI/captureShareD") as Texture2D);
		this.PhotoBack = (Resources.Load ("Images/GUI/captureBack") as Texture2D);
		this.CloseA = (Resources.Load ("Images/GUI/close") as Texture2D);
		this.CloseD = (Resources.Load ("Images/GUI/close_gray") as Texture2D);
	}
	/// <summary>
	/// PhotoBox, PhotoCapture and PhotoSaved get no background here; CapturePhoto and
	/// SetPhotoPopupTexture fill them later. CloseAni shows the gray texture in both states.
	/// </summary>
	private void MakeGUIStyle ()
	{
		this.PhotoBoxStyle = new GUIStyle ();
		this.PhotoBoxStyle.alignment = TextAnchor.MiddleCenter;
		
		this.PhotoSaveStyle = new GUIStyle ();
		this.PhotoSaveStyle.alignment = TextAnchor.MiddleCenter;
		this.PhotoSaveStyle.normal.background = this.PhotoSaveA;
		this.PhotoSaveStyle.active.background = this.PhotoSaveD;
		
		this.PhotoShareStyle = new GUIStyle ();
		this.PhotoShareStyle.alignment = TextAnchor.MiddleCenter;
		this.PhotoShareStyle.normal.background = this.PhotoShareA;
		this.PhotoShareStyle.active.background = this.PhotoShareD;
		
		this.PhotoCaptureStyle = new GUIStyle ();
		this.PhotoCaptureStyle.alignment = TextAnchor.MiddleCenter;
		
		this.PhotoSavedStyle = new GUIStyle ();
		this.PhotoSavedStyle.alignment = TextAnchor.MiddleCenter;
		
		this.PhotoBackStyle = new GUIStyle ();
		this.PhotoBackStyle.alignment = TextAnchor.MiddleCenter;
		this.PhotoBackStyle.normal.background = this.PhotoBack;
		
		this.CloseStyle = new GUIStyle ();
		this.CloseStyle.alignment = TextAnchor.MiddleCenter;
		this.CloseStyle.normal.background = this.CloseA;
		this.CloseStyle.active.background = this.CloseD;
		
		this.CloseAni = new GUIStyle ();
		this.CloseAni.alignment = TextAnchor.MiddleCenter;
		this.CloseAni.normal.background = this.CloseD;
		this.CloseAni.active.background = this.CloseD;
	}
	/// <summary>
	/// Example for a 1000x500 screen: the frame is 800x400 at (100,50). The box is 650x325 at
	/// x=100+75=175 and y=50+50=100, so it is centred horizontally with two thirds of the spare
	/// height above it. Save and Share are 60x60 at (330,375) and (600,375), and Close is at
	/// (810,85).
	/// </summary>
	private void GetGUIRect ()
	{
		float num = (float)Screen.width * 0.8f;
		float num2 = (float)Screen.height * 0.8f;
		float num3 = (float)Screen.width * 0.65f;
		float num4 = (float)Screen.height * 0.65f;
		float num5 = (float)Screen.width * 0.06f;
		float num6 = num5;
		float num7 = (float)Screen.width * 0.2f;
		float num8 = (float)Screen.width * 0.05f;
		float num9 = ((float)Screen.width - (float)Screen.width * 0.8f) / 2f;
		float num10 = ((float)Screen.height - (float)Screen.height * 0.8f) / 2f;
		this.PhotoBoxRect = new Rect (num9 + (num - num3) / 2f, num10 + (num2 - num4) / 3f * 2f, num3, num4);
		this.PhotoSaveRect = new Rect (num9 * 3.3f, num10 * 7.5f, num5, num6);
		this.PhotoShareRect = new Rect (num9 * 6f, num10 * 7.5f, num5, num6);
		// Integer division: 1000/3 gives x=333 and 1000*2/6 gives a width of 333, so the height is
		// 333*0.253, about 84.
		this.PhotoCaptureRect = new Rect ((float)(Screen.width / 3), (float)(Screen.height / 2), (float)(Screen.width * 2 / 6), (float)(Screen.width * 2 / 6) * 0.253f);
		// Centred 200x50 at (400,300); 500/5*3 is integer arithmetic.
		this.PhotoSavedRect = new Rect (((float)Screen.width - num7) / 2f, (float)(Screen.height / 5 * 3), num7, num8);
		this.PhotoBackRect = new Rect (num9, num10, num, num2);
		this.CloseRect = new Rect (num9 + num - (num5 + 30f), num10 + 35f, num5, num6);
	}
	private void Update ()
	{
		// cnt advances once per frame, so a slide lasts FRAME_RATE frames whatever the frame time.
		this.GetButtonRect ();
	}
	private void GetButtonRect ()
	{
		// Opening: the bar starts at the right screen edge (cnt 0) and moves left by its own
		// width. Closing: it starts in place and moves right until it is off screen at cnt =
		// FRAME_RATE.
		if (this.menu_open) {
			if ((this.cnt) < (FRAME_RATE)) {
				this.cnt++;
			} else {
				this.cnt = this.FRAME_RATE;
			}
			// Pixel gap between buttons and from the screen edges.
			float num = 10f;
			float num2 = (float)Screen.width / 3f;
			float num5 = (float)this.MenuA.width / (float)this.MenuA.height;
			float num6;
			// Pages 31–50 show only three buttons (Roar, Event, Camera), so the bar is three slots
			// wide; other pages add Eat and get four.
			if (this.scriptNum == 31 || this.scriptNum == 32 || this.scriptNum == 33 || this.scriptNum == 34 || this.scriptNum == 35 || this.scriptNum == 36 || this.scriptNum == 37 || this.scriptNum == 38 || this.scriptNum == 39 || this.scriptNum == 40 || this.scriptNum == 41 || this.scriptNum == 42 || this.scriptNum == 43 || this.scriptNum == 44 || this.scriptNum == 45 || this.scriptNum == 46 || this.scriptNum == 47 || this.scriptNum == 48 || this.scriptNum == 49 || this.scriptNum == 50) {
				num6 = (float)Screen.width * 0.09f * 3f + num * 4f;
			} else {
				// Example, width 1000: buttons are 90 wide, so the bar is 360+50=410; at cnt 5,
				// x=1000-205=795.
				num6 = (float)Screen.width * 0.09f * 4f + num * 5f;
			}
			// Width/3*0.27 equals 0.09*width, the same height as the square buttons.
			float num7 = num2 * 0.27f;
			float x = (float)Screen.width - num6 * this.cnt / this.FRAME_RATE;
			float y = (float)Screen.height - num7 - num;
			float num8 = num2 * 0.27f + num;
			this.MenubarRect = new Rect (x, y, num6, num7);
			// The toggle keeps MenuA's aspect ratio at bar height and sits just left of the bar.
			num6 = this.MenubarRect.height * num5;
			x = (float)Screen.width - num6 - this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			this.MenuRect = new Rect (x, y, num6, num7);
			num6 = (float)Screen.width * 0.09f;
			num7 = num6;
			// The button k slots from the right ends at width-k*(size+gap): with width 1000,
			// Camera at 900, Event 800, Roar 700, Eat 600. At cnt 0 every button is pushed right
			// by the full bar width.
			x = (float)Screen.width - num6 - num + this.MenubarRect.width - this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			y = (float)Screen.height - num7 - num;
			this.CameraRect = new Rect (x, y, num6, num7);
			x = (float)Screen.width - num6 * 2f - num * 2f + this.MenubarRect.width - this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			this.EventRect = new Rect (x, y, num6, num7);
			x = (float)Screen.width - num6 * 3f - num * 3f + this.MenubarRect.width - this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			this.RoarRect = new Rect (x, y, num6, num7);
			x = (float)Screen.width - num6 * 4f - num * 4f + this.MenubarRect.width - this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			this.EatRect = new Rect (x, y, num6, num7);
			x = (float)Screen.width - num6 * 5f - num * 5f + this.MenubarRect.width - this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			this.WalkRect = new Rect (x, y, num6, num7);
		} else {
			if ((this.cnt) < (this.FRAME_RATE)) {
				this.cnt++;
			} else {
				this.cnt = this.FRAME_RATE;
			}
			float num9 = 10f;
			float num10 = (float)this.MenuA.width / (float)this.MenuA.height;
			// The closing bar always uses the four-slot width, whatever the page.
			float width = (float)Screen.width * 0.09f * 4f + num9 * 5f;
			float num11 = (float)Screen.width * 0.09f;
			float x = (float)Screen.width - width + width * this.cnt / this.FRAME_RATE;
			float y = (float)Screen.height - num11 - num9;
			this.MenubarRect = new Rect (x, y, width, num11);
			num11 = (float)Screen.width * 0.09f;
			width = num11 * (float)this.MenuA.width / (float)this.MenuA.height;
			// At cnt = FRAME_RATE the toggle ends flush with the right edge while the bar is off
			// screen.
			x = (float)Screen.width - this.MenubarRect.width - width + this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			y = (float)Screen.height - num11 - num9;
			this.MenuRect = new Rect (x, y, width, num11);
			width = (float)Screen.width * 0.09f;
			num11 = width;
			x = (float)Screen.width - width - num9 + this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			y = (float)Screen.height - num11 - num9;
			this.CameraRect = new Rect (x, y, width, num11);
			x = (float)Screen.width - width * 2f - num9 * 2f + this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			this.EventRect = new Rect (x, y, width, num11);
			x = (float)Screen.width - width * 3f - num9 * 3f + this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			this.RoarRect = new Rect (x, y, width, num11);
			x = (float)Screen.width - width * 4f - num9 * 4f + this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			this.EatRect = new Rect (x, y, width, num11);
			x = (float)Screen.width - width * 5f - num9 * 5f + this.MenubarRect.width * this.cnt / this.FRAME_RATE;
			this.WalkRect = new Rect (x, y, width, num11);
		}
	}
	public void OnGUI ()
	{
		// IsTracking also updates scriptNum, so the loop below matches against the page just
		// found. If it returns true, IsShowing is not called.
		if (this.IsTracking () || this.checkMarkerScript.IsShowing ()) {
			for (int i = 0; i < this.Targets.Length; i++) {
				// Each Target1 object needs a ContentIDScript in its children; if several match,
				// the last one wins.
				this.script_ContentId = this.Targets [i].GetComponentInChildren<ContentIDScript> ();
				if (this.scriptNum == this.script_ContentId.ContentID) {
					this.Target = this.Targets [i];
				}
			}
		}
		GameObject gameObject = GameObject.FindGameObjectWithTag ("GUI_event");
		Help_ExitScript component = gameObject.GetComponent<Help_ExitScript> ();
		// The menu is hidden while help is open or the photo popup is up.
		if (!component.help_onclick && !this.photo_Show) {
			this.makeButtons ();
		}
		if (!component.help_onclick) {
			if (this.photo_Show) {
				GUI.Label (this.PhotoBackRect, string.Empty, this.PhotoBackStyle);
				GUI.Label (this.PhotoBoxRect, string.Empty, this.PhotoBoxStyle);
				// Close frees the two textures from CapturePhoto and puts the content back into
				// walking.
				if (GUI.Button (this.CloseRect, string.Empty, this.CloseStyle)) {
					base.transform.audio.clip = this.clickSound;
					base.transform.audio.Play ();
					UnityEngine.Object.Destroy (this.renderTex);
					UnityEngine.Object.Destroy (this.photoTex);
					this.photo_Onclick = false;
					this.photo_Show = false;
					this.walk = true;
					this.walk_onClick = true;
					this.eat_1 = false;
					this.roar = false;
					this.onclick = true;
				}
				// GUI.Button is evaluated first, so the button is still drawn during capture; the
				// click is only ignored until photoState returns to 0.
				if (GUI.Button (this.PhotoSaveRect, string.Empty, this.PhotoSaveStyle) && this.photoState == 0) {
					base.transform.audio.clip = this.clickSound;
					base.transform.audio.Play ();
					File.WriteAllBytes (BasebuttonScript.PHOTO_PATH + this.photoName + ".png", this.photoByte);
					// Broadcasting a media-scan request lets Android's gallery list the new file.
					base.StartCoroutine (this.MediaScanner ());
					this.photosave_Onclick = true;
				}
				if (GUI.Button (this.PhotoShareRect, string.Empty, this.PhotoShareStyle) && this.photoState == 0) {
					base.transform.audio.clip = this.clickSound;
					base.transform.audio.Play ();
					// The file is written before PhotoShare so the shared URI points at an
					// existing image; it has the same name as a saved copy, so it overwrites it.
					File.WriteAllBytes (BasebuttonScript.PHOTO_PATH + this.photoName + ".png", this.photoByte);
					base.StartCoroutine (this.MediaScanner ());
					this.PhotoShare ();
				}
				// The "saved" label stays up until saveCnt passes 3 seconds, then the flag clears
				// and the else branch resets the counter for the next save.
				if (this.photosave_Onclick) {
					this.SetPhotoPopupTexture ();
					if (this.saveCnt <= 3f) {
						this.saveCnt += Time.deltaTime;
						GUI.Label (this.PhotoSavedRect, string.Empty, this.PhotoSavedStyle);
					} else {
						this.photosave_Onclick = false;
					}
				} else {
					this.saveCnt = 0f;
				}
			}
			// The capture label is drawn outside the photo_Show check, so it still shows while the
			// popup opens, as long as help is closed.
			if (this.photoState == 1) {
				this.SetPhotoPopupTexture ();
				GUI.Label (this.PhotoCaptureRect, string.Empty, this.PhotoCaptureStyle);
			}
		}
	}
	public void makeButtons ()
	{
		GameObject gameObject = GameObject.FindGameObjectWithTag ("JoyStick");
		JoyStickScript component = gameObject.GetComponent<JoyStickScript> ();
		if (this.IsTracking () || this.checkMarkerScript.IsShowing ()) {
			// Both branches clear walk_onClick, so the page blocks below switch walking on again;
			// only a changed page also clears walk first.
			if (!this.bContent) {
				if (this.preNum != this.scriptNum) {
					this.walk = false;
					this.eat_1 = false;
					this.roar = false;
					this.onclick = false;
					this.walk_onClick = false;
					this.preNum = this.scriptNum;
				} else {
					this.eat_1 = false;
					this.roar = false;
					this.onclick = false;
					this.walk_onClick = false;
				}
				this.bContent = true;
			}
			GUI.Label (this.MenubarRect, string.Empty, this.MenubarStyle);
			// 31–40: a roar button only. 41–50: the same slot and flags, with the Eat icon. 21–30:
			// the Size icon plus InitValue's Eat button. 1–20: roar plus Eat.
			if (this.scriptNum == 31 || this.scriptNum == 32 || this.scriptNum == 33 || this.scriptNum == 34 || this.scriptNum == 35 || this.scriptNum == 36 || this.scriptNum == 37 || this.scriptNum == 38 || this.scriptNum == 39 || this.scriptNum == 40) {
				if (!this.walk_onClick) {
					this.walk = true;
					this.walk_onClick = true;
				}
				if (GUI.Button (this.RoarRect, string.Empty, this.RoarStyle)) {
					this.eat_1 = false;
					this.roar = true;
					this.onclick = true;
					base.transform.audio.Play ();
				}
			}
			// This is a separate if, so pages 31–40 also reach the else-if chain below but match
			// none of its ranges.
			if (this.scriptNum == 41 || this.scriptNum == 42 || this.scriptNum == 43 || this.scriptNum == 44 || this.scriptNum == 45 || this.scriptNum == 46 || this.scriptNum == 47 || this.scriptNum == 48 || this.scriptNum == 49 || this.scriptNum == 50) {
			
				if (!this.walk_onClick) {
					this.walk = true;
					this.walk_onClick = true;
				}
				if (GUI.Button (this.RoarRect, string.Empty, this.EatStyle)) {
					this.eat_1 = false;
					this.roar = true;
					this.onclick = true;
					base.transform.audio.Play ();
				}
			} else if (this.scriptNum == 21 || this.scriptNum == 22 || this.scriptNum == 23 || this.scriptNum == 24 || this.scriptNum == 25 || this.scriptNum == 26 || this.scriptNum == 27 || this.scriptNum == 28 || this.scriptNum == 29 || this.scriptNum == 30) {
				if (!this.walk_onClick) {
					this.walk = true;
					this.walk_onClick = true;
				}
				if (GUI.Button (this.RoarRect, string.Empty, this.SizeStyle)) {
					this.eat_1 = false;
					this.roar = true;
					this.onclick = true;
					base.transform.audio.Play ();
				}
				this.InitValue ();
			} else if (this.scriptNum == 1 || this.scriptNum == 2 || this.scriptNum == 3 || this.scriptNum == 4 || this.scriptNum == 5 || this.scriptNum == 6 || this.scriptNum == 7 || this.scriptNum == 8 || this.scriptNum == 9 || this.scriptNum == 10 || this.scriptNum == 11 || this.scriptNum == 12 || this.scriptNum == 13 || this.scriptNum == 14 || this.scriptNum == 15 || this.scriptNum == 16 || this.scriptNum == 17 || this.scriptNum == 18 || this.scriptNum == 19 || this.scriptNum == 20) {
				if (!this.walk_onClick) {
					this.walk = true;
					this.walk_onClick = true;
				}
				if (GUI.Button (this.RoarRect, string.Empty, this.RoarStyle)) {
					this.eat_1 = false;
					this.roar = true;
					this.onclick = true;
					base.transform.audio.Play ();
				}
				this.InitValue ();
			}
			if (GUI.Button (this.EventRect, string.Empty, this.EventStyle)) {
				// The page number is passed to the loaded scene through PlayerPrefs under
				// "TargetNum".
				PlayerPrefs.SetInt ("TargetNum", this.scriptNum);
				Application.LoadLevel ("smartTOevent");
				base.transform.audio.Play ();
			}
			if (GUI.Button (this.CameraRect, string.Empty, this.CameraStyle)) {
				base.transform.audio.clip = this.shutterSound;
				base.transform.audio.Play ();
				// photoState is set before the coroutine starts, so Save and Share stay blocked
				// and the capture label shows until CapturePhoto finishes.
				this.photoState = 1;
				base.StartCoroutine (this.CapturePhoto ());
				this.photo_Onclick = true;
				this.photo_Show = true;
			}
			// Resetting cnt replays the slide from the start in the new direction.
			if (GUI.Button (this.MenuRect, string.Empty, this.MenuStyle)) {
				if (!this.menu_open) {
					this.cnt = 0f;
					this.menu_open = true;
				} else {
					this.cnt = 0f;
					this.menu_open = false;
				}
				base.transform.audio.Play ();
			}
			if (!this.menu_open) {
				this.MenuStyle.normal.background = this.MenuA;
			} else {
				this.MenuStyle.normal.background = this.MenuD;
			}
			// The IsPlaying check makes the scan animation stop and hide only once each time
			// tracking starts.
			if (this.SacnObj.animation.IsPlaying ("ani01")) {
				this.SacnObj.animation.Stop ();
				this.SetRenderControl (false);
			}
		} else {
			// Tracking lost: the scan animation runs again, the menu is set to open, and bContent
			// is cleared so the next detection resets the flags.
			if (!this.SacnObj.animation.IsPlaying ("ani01")) {
				this.SacnObj.animation.Play ("ani01");
				this.SetRenderControl (true);
			}
			this.menu_open = true;
			this.bContent = false;
			this.eat_1 = false;
			this.roar = false;
		}
	}
	/// <summary>
	/// Sends an intent with the media-scanner action and the photo's file URI through Unity's
	/// current Android activity. The caller does not wait for the trailing yields.
	/// </summary>
	private IEnumerator MediaScanner ()
	{
		AndroidJavaClass classPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject objActivity = classPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaClass classUri = new AndroidJavaClass ("android.net.Uri");
		AndroidJavaObject objIntent = new AndroidJavaObject ("android.content.Intent", new object[] {
			"android.intent.action.MEDIA_SCANNER_SCAN_FILE",
			classUri.CallStatic<AndroidJavaObject> ("parse", new object[] {
				BasebuttonScript.PHOTO_FILE_PATH + this.photoName + ".png"
			})
		});
		objActivity.Call ("sendBroadcast", new object[] {
			objIntent
		});
		yield return new WaitForSeconds (0.5f);
		yield return new WaitForEndOfFrame ();
		yield break;
	}
	/// <summary>
	/// Opens Android's share chooser with an ACTION_SEND intent that carries the PNG's URI as
	/// EXTRA_STREAM and the type image/png.
	/// </summary>
	private void PhotoShare ()
	{
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent", new object[0]);
		intentObject.Call<AndroidJavaObject> ("setAction", new object[] {
			intentClass.GetStatic<string> ("ACTION_SEND")
		});
		AndroidJavaClass classUri = new AndroidJavaClass ("android.net.Uri");
		AndroidJavaObject uriObject = classUri.CallStatic<AndroidJavaObject> ("parse", new object[] {
			BasebuttonScript.PHOTO_FILE_PATH + this.photoName + ".png"
		});
		intentObject.Call<AndroidJavaObject> ("putExtra", new object[] {
			intentClass.GetStatic<string> ("EXTRA_STREAM"),
			uriObject
		});
		intentObject.Call<AndroidJavaObject> ("setType", new object[] {
			"image/png"
		});
		AndroidJavaClass classPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject objUnityActivity = classPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
		objUnityActivity.Call ("startActivity", new object[] {
			intentObject
		});
	}
	/// <summary>
	/// Takes a screenshot of the scene without the on-screen buttons. Starts 0.5 s after the camera
	/// button, so the shutter press and its sound are over before the shot. Sets photoState back to
	/// 0 and fills photoByte only at the end; Save and Share do nothing before then.
	/// </summary>
	private IEnumerator CapturePhoto ()
	{
		yield return new WaitForSeconds (0.5f);
		yield return new WaitForEndOfFrame ();
		// Names have one-second resolution, so two captures in the same second get the same file
		// name.
		this.photoName = "/" + DateTime.Now.ToString ("yyyyMMdd_HHmmss");
		this.renderTex = new RenderTexture (Screen.width, Screen.height, 24);
		// -33 has every bit set except the 32 bit, so that layer is left out of this render; the
		// |= 32 below puts it back.
		this.photoCam.cullingMask = -33;
		this.photoCam.targetTexture = this.renderTex;
		this.photoCam.Render ();
		// ReadPixels reads from the active render texture, so it must be set here and cleared
		// afterwards.
		RenderTexture.active = this.renderTex;
		this.photoTex = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, true);
		this.photoTex.ReadPixels (new Rect (0f, 0f, (float)Screen.width, (float)Screen.height), 0, 0, true);
		RenderTexture.active = null;
		this.photoCam.targetTexture = null;
		this.photoCam.cullingMask |= 32;
		// Apply uploads the read pixels so the popup box can draw them.
		this.photoTex.Apply ();
		this.PhotoBoxStyle.normal.background = this.photoTex;
		this.photoState = 0;
		// EncodeToPNG is the last step; Save and Share are unblocked here, so they never write
		// stale bytes.
		this.photoByte = this.photoTex.EncodeToPNG ();
		yield break;
	}
	/// <summary>
	/// Returns true for the first Target object whose handler reports a found marker, and sets
	/// scriptNum to that handler's page ID. Each Target needs a DefaultTrackableEventHandler in its
	/// children.
	/// </summary>
	private bool IsTracking ()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag ("Target");
		for (int i = 0; i < array.Length; i++) {
			DefaultTrackableEventHandler componentInChildren = array [i].GetComponentInChildren<DefaultTrackableEventHandler> ();
			if (componentInChildren.markerfindFlag) {
				this.scriptNum = componentInChildren.pageID;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Draws the Eat button in EatRect; a press selects eating and clears roar.
	/// </summary>
	private void InitValue ()
	{
		if (GUI.Button (this.EatRect, string.Empty, this.EatStyle)) {
			this.eat_1 = true;
			this.roar = false;
			this.onclick = true;
			base.transform.audio.Play ();
		}
	}
	/// <summary>
	/// GetComponentsInChildren includes SacnObj's own renderer, so the whole scan object is shown
	/// or hidden.
	/// </summary>
	private void SetRenderControl (bool flag)
	{
		Renderer[] componentsInChildren = this.SacnObj.transform.GetComponentsInChildren<Renderer> ();
		Renderer[] array = componentsInChildren;
		for (int i = 0; i < array.Length; i++) {
			Renderer renderer = array [i];
			renderer.enabled = flag;
		}
	}
	/// <summary>
	/// Same search as IsTracking, but over the Target objects cached in Start rather than a fresh
	/// lookup.
	/// </summary>
	public bool GetTrackerState ()
	{
		GameObject[] array = this.objs;
		for (int i = 0; i < array.Length; i++) {
			GameObject gameObject = array [i];
			DefaultTrackableEventHandler componentInChildren = gameObject.GetComponentInChildren<DefaultTrackableEventHandler> ();
			if (componentInChildren.markerfindFlag) {
				this.scriptNum = componentInChildren.pageID;
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// The six listed languages load popup images from their own folder; any other value, including
	/// the default, uses English. Both textures are loaded again on every call.
	/// </summary>
	private void SetPhotoPopupTexture ()
	{
		currentLang = PlayerPrefs.GetString ("Language", "English");
		if (currentLang.Equals ("Korean")) {
			photoPopupImgPath = "Images/GUI/" + currentLang + "/";
		} else if (currentLang.Equals ("French")) {
			photoPopupImgPath = "Images/GUI/" + currentLang + "/";
		} else if (currentLang.Equals ("Spanish")) {
			photoPopupImgPath = "Images/GUI/" + currentLang + "/";
		} else if (currentLang.Equals ("Italian")) {
			photoPopupImgPath = "Images/GUI/" + currentLang + "/";
		} else if (currentLang.Equals ("Portuguese")) {
			photoPopupImgPath = "Images/GUI/" + currentLang + "/";
		} else if (currentLang.Equals ("Russian")) {
			photoPopupImgPath = "Images/GUI/" + currentLang + "/";
		} else {
			photoPopupImgPath = "Images/GUI/English/";
		}
		PhotoCapture = (Resources.Load (photoPopupImgPath + "capture_ing") as Texture2D);
		PhotoSaved = (Resources.Load (photoPopupImgPath + "captureSave_ok") as Texture2D);
		
		this.PhotoCaptureStyle.normal.background = this.PhotoCapture;
		this.PhotoSavedStyle.normal.background = this.PhotoSaved;
	}
}
