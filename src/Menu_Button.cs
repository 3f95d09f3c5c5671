/*
 * Drives the main menu buttons and a two-page help overlay. Start must load the textures before
 * computing the rects, because the marker button's size comes from the English marker image. While
 * the overlay is closed, Update raycasts each new touch. A hit on "Start", "Language" or "Help"
 * plays the click sound and that button's one-shot animation; "Language" also switches scenes
 * after 0.2 seconds, and "Help" opens the overlay. While the overlay is open, OnGUI reloads the
 * help images for the saved language on each pass and draws the page, the page arrows, the marker
 * link and the close button.
 */
using System;
using UnityEngine;
using System.Collections;

public class Menu_Button : MonoBehaviour {
    private readonly string ANI_START      = "start";
    private readonly string ANI_LANGUAGE   = "language";
    private readonly string ANI_HELP      = "help";

    private Texture2D HelpHome;
    private Texture2D HelpMain;
    private Texture2D HelpRightA;
    private Texture2D HelpRightD;
    private Texture2D HelpLeftA;
    private Texture2D HelpLeftD;
    private Texture2D HelpCloseA;
    private Texture2D HelpCloseD;
    private Texture2D GetMarkerA;
    private Texture2D GetMarkerD;

    private GUIStyle HelpHomeStyle;
    private GUIStyle HelpMainStyle;
    private GUIStyle HelpRightStyle;
    private GUIStyle HelpLeftStyle;
    private GUIStyle HelpCloseStyle;
    private GUIStyle GetMarkerStyle;

    private Rect HelpHomeRect;
    private Rect HelpMainRect;
    private Rect HelpRightRect;
    private Rect HelpLeftRect;
    private Rect HelpCloseRect;
    private Rect GetMarkerRect;

    private Ray ray;
    private RaycastHit hit;

    /// <summary>
    /// Set by a tap on Help and cleared by the close button. While it is set, Update ignores taps
    /// on the menu objects and OnGUI draws the overlay.
    /// </summary>
    private bool helpOnclick;
    private bool rightClick;
    private bool leftClick;
    /// <summary>
    /// Holds 1 or 2 and is changed only by the arrow buttons.
    /// </summary>
    private int PageCnt = 1;
    
    private string currentLang;
    private string helpImgPath;

    void Start(){

        //set textures
        this.GetTextureFromResource();

        //make GUIStyle
        this.MakeGUIStyle();

        //set Rect
        this.GetGUIRect();

        //set playmode
        this.SetAnimationPlayMode();

        // Every click replays this one audio source, so it must not loop.
        transform.audio.loop = false;
        transform.audio.Stop();
    }

    void GetTextureFromResource()
    {
        HelpRightA      = Resources.Load("Images/GUI/helpRight") as Texture2D;
        HelpRightD      = Resources.Load("Images/GUI/helpRight_gray") as Texture2D;
        HelpLeftA       = Resources.Load("Images/GUI/helpLeft") as Texture2D;
        HelpLeftD       = Resources.Load("Images/GUI/helpLeft_gray") as Texture2D;
        HelpCloseA      = Resources.Load("Images/GUI/close") as Texture2D;
        HelpCloseD      = Resources.Load("Images/GUI/close_gray") as Texture2D;
        // Only the English marker is loaded here, for its aspect ratio in GetGUIRect.
        // SetHelpTexture later replaces it with the image for the saved language.
        GetMarkerA      = Resources.Load("Images/GUI/English/getMarker") as Texture2D;
    }

    void MakeGUIStyle()
    {
        // The home, main and marker styles get their backgrounds in SetHelpTexture, which OnGUI
        // calls before drawing them.
        HelpHomeStyle = new GUIStyle();
        HelpHomeStyle.alignment = TextAnchor.MiddleCenter;

        HelpMainStyle = new GUIStyle();
        HelpMainStyle.alignment = TextAnchor.MiddleCenter;

        HelpRightStyle = new GUIStyle();
        HelpRightStyle.alignment = TextAnchor.MiddleCenter;
        HelpRightStyle.normal.background = HelpRightA;
        // The active state shows the gray image while the button is held down.
        HelpRightStyle.active.background = HelpRightD;

        HelpLeftStyle = new GUIStyle();
        HelpLeftStyle.alignment = TextAnchor.MiddleCenter;
        HelpLeftStyle.normal.background = HelpLeftA;
        HelpLeftStyle.active.background = HelpLeftD;

        HelpCloseStyle = new GUIStyle();
        HelpCloseStyle.alignment = TextAnchor.MiddleCenter;
        HelpCloseStyle.normal.background = HelpCloseA;
        HelpCloseStyle.active.background = HelpCloseD;

        GetMarkerStyle = new GUIStyle();
        GetMarkerStyle.alignment = TextAnchor.MiddleCenter;
    }

    void GetGUIRect()
    {
        float margin = 10;

        //help_back
        float helpHomeW = Screen.width;
        float helpHomeH = Screen.height;
        float helpHomeX = 0;
        float helpHomeY = 0;
        HelpHomeRect = new Rect(helpHomeX, helpHomeY, helpHomeW, helpHomeH);

        //help_back
        float helpMainW = Screen.width;
        float helpMainH = Screen.height;
        float helpMainX = 0;
        float helpMainY = 0;
        HelpMainRect = new Rect(helpMainX, helpMainY, helpMainW, helpMainH);

        //helpRight
        float helpRightW = (Screen.width * 7f) / 100f;
        // Both arrow sizes come from the width, so an arrow is always twice as tall as it is wide.
        // On a 1000 by 600 screen it is 70 by 140, at x = 1000 - 70 - 100 = 830 and y = (600 -
        // 140) / 2 = 230.
        float helpRightH = (Screen.width * 14f) / 100f;
        float helpRightX = HelpHomeRect.width - helpRightW - (margin * 10);
        float helpRightY = (HelpHomeRect.height - helpRightH) * 0.5f;
        HelpRightRect = new Rect(helpRightX, helpRightY, helpRightW, helpRightH);

        //helpLeft
        float helpLeftX = (margin * 10);
        // The left arrow reuses the right arrow's size and y, placed 100 pixels from the left
        // edge.
        HelpLeftRect = new Rect(helpLeftX, helpRightY, helpRightW, helpRightH);

        //help close
        float closeW = (Screen.width * 6f) / 100f;
        // The close button is a square 6% of the width wide: 60 pixels on a 1000 wide screen, at x
        // = 1000 - 60 - 40 = 900 and y = 40.
        float closeH = closeW;
        float closeX = HelpHomeRect.width - closeW - (margin * 4);
        float closeY = HelpHomeRect.y + (margin * 4);
        HelpCloseRect = new Rect(closeX, closeY, closeW, closeH);

        // This line needs GetMarkerA to be loaded. The marker is 20% of the width with the image's
        // aspect ratio, so a 2:1 image on a 1000 wide screen gives 200 by 100 at (40, 40). The
        // rect is not recomputed when SetHelpTexture swaps the image.
        float ratio = (float)(GetMarkerA.width)/(float)GetMarkerA.height;
        float getMarkerW = (Screen.width * 20f) / 100f;
        float getMarkerH = getMarkerW / ratio;
        float getMarkerX = HelpHomeRect.x + (margin * 4);
        float getMarkerY = HelpHomeRect.y + (margin*4);
        GetMarkerRect = new Rect(getMarkerX, getMarkerY, getMarkerW, getMarkerH);
    }

    void SetAnimationPlayMode() {
        // Each clip plays through once per tap and then stops.
        transform.animation[ANI_START].wrapMode = WrapMode.Once;
        transform.animation[ANI_LANGUAGE].wrapMode = WrapMode.Once;
        transform.animation[ANI_HELP].wrapMode = WrapMode.Once;
        transform.animation.Stop();
    }

	void Update () {
        // Only touch input is handled here; mouse clicks do not reach these menu objects.
        if (Input.touchCount > 0){
            if (Input.GetTouch(0).phase == TouchPhase.Began){
                if (GetClickObject() != null && !helpOnclick)
                {
                    switch (GetClickObject().tag)
                    {
                        case "Start":
                            transform.audio.Play();
                            transform.animation.Play(ANI_START);
                            break;
                        case "Language":
                            transform.audio.Play();
                            transform.animation.Play(ANI_LANGUAGE);
                            // The animation and sound start now, while MoveToScene waits 0.2
                            // seconds before the scene switch.
                            StartCoroutine(MoveToScene("Language"));
                            break;
                        case "Help":
                            transform.audio.Play();
                            transform.animation.Play(ANI_HELP);
                            helpOnclick = true;
                            break;
                    }
                }
            }
        }
    }

    GameObject GetClickObject()
    {
        if (Input.touchCount > 0)
        {
            // Each pass overwrites ray, so only the last touch's position is raycast; with one
            // finger that is touch 0.
            for (int index = 0; index < Input.touchCount; ++index)
            {
                ray = Camera.main.ScreenPointToRay(Input.GetTouch(index).position);
            }

            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                return hit.transform.gameObject;
            }
            return null;
        }
        return null;
    }

    IEnumerator MoveToScene(string sceneName)
    {
        yield return new WaitForSeconds(0.2f);

        Application.LoadLevel(sceneName);
    }

    void OnGUI () {

        if (helpOnclick)
        {
            this.SetHelpTexture();

                // Page 1 is checked before page 2 in the same pass, so a right-arrow click moves
                // to page 2 and that page is drawn in the same pass.
                if (PageCnt == 1)
                {
                    //help_back
                    GUI.Label(HelpHomeRect, "", HelpHomeStyle);

                    if (GUI.Button(HelpRightRect, "", HelpRightStyle))
                    {
                        transform.audio.Play();
                        PageCnt += 1;
                    }
                }

                if (PageCnt == 2)
                {
                    //help_back
                    GUI.Label(HelpMainRect, "", HelpMainStyle);

                    if (GUI.Button(HelpLeftRect, "", HelpLeftStyle))
                    {
                        transform.audio.Play();
                        PageCnt -= 1;
                    }
                }

                // Drawn on both pages. A click opens a fixed web page through Application.OpenURL.
                if (GUI.Button(GetMarkerRect, "", GetMarkerStyle))
                {
                    Application.OpenURL("http://alredex.example/test/card/testpage.html");
                }

                //help close
                if (GUI.Button(HelpCloseRect, "", HelpCloseStyle))
                {
                    transform.audio.Play();
                    // Closing leaves PageCnt unchanged, so the overlay reopens on the page last
                    // shown.
                    helpOnclick = false;
                }
        }
    }

    void SetHelpTexture(){
        // Each of the six listed languages maps to a folder named after it, while English and any
        // other value use the English folder. The four images below are reloaded from Resources on
        // every OnGUI pass while the overlay is open.
        currentLang = PlayerPrefs.GetString("Language", "English");
        if (currentLang.Equals("Korean")){
            helpImgPath = "Images/GUI/" + currentLang + "/";
        } else if (currentLang.Equals("French")) {
            helpImgPath = "Images/GUI/" + currentLang + "/";
        } else if (currentLang.Equals("Spanish")) {
            helpImgPath = "Images/GUI/" + currentLang + "/";
        } else if (currentLang.Equals("Italian")) {
            helpImgPath = "Images/GUI/" + currentLang + "/";
        } else if (currentLang.Equals("Portuguese")) {
            helpImgPath = "Images/GUI/" + currentLang + "/";
        } else if (currentLang.Equals("Russian")) {
            helpImgPath = "Images/GUI/" + currentLang + "/";
        } else {
            helpImgPath = "Images/GUI/English/";
        }

        HelpHome       = Resources.Load(helpImgPath + "helpBox_home") as Texture2D;
        HelpMain       = Resources.Load(helpImgPath + "helpBox_main") as Texture2D;
        GetMarkerA       = Resources.Load(helpImgPath + "getMarker") as Texture2D;
        GetMarkerD       = Resources.Load(helpImgPath + "getMarker_gray") as Texture2D;

        HelpHomeStyle.normal.background = HelpHome;
        HelpMainStyle.normal.background = HelpMain;
        GetMarkerStyle.normal.background = GetMarkerA;
        GetMarkerStyle.active.background = GetMarkerD;
    }
}
