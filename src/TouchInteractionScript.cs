/*
 * Turns one-finger drags into rotation and two-finger pinches into stepped scaling of this object,
 * and draws two image boxes while a watched animation plays. Update sets
 * TouchRejectScript.mTouchInterection to true when a touch begins or ends and to false while
 * fingers move. Start captures the pose that the two public reset methods restore and builds the
 * box styles and rectangles.
 */
using UnityEngine;

public class TouchInteractionScript : MonoBehaviour 
{
	private Quaternion mDefaultRotation;
	private Vector3 mDefaultScale;
	private Quaternion mBackRotation;
	float fAlpha = 0;
	float mInitTouchDist = 0;
	
	bool mStopFlag = false;

	public bool aaaTest = false;

	/// <summary>
	/// Pinch scaling keeps localScale.x near this range in steps of deltaScale; the bound is
	/// checked before each step, so 1.48 grows to 1.53 and then stops.
	/// </summary>
	float		maxScale	= 1.5f;
	float		minScale	= 0.5f;
	
	float		deltaScale	= 0.05f;
	public GameObject	gameObj ;
	public		int		targetNum;
	private int mRotationValue;

	private Texture2D Menu;
	private Rect MenuRect;
	private GUIStyle MenuStyle;

	private Texture2D MenuView;
	private Rect MenuViewRect;
	private GUIStyle MenuViewStyle;
	
	public bool bViewBox = false;
	// Use this for initialization
	void Start () 
	{
		targetNum		=	PlayerPrefs.GetInt ("TargetNum");

		// Copied at Start so SetDefaultRotate and SetDefaultScale return to the pose the object
		// had then; the rotation is in world space.
		mDefaultRotation = new Quaternion(transform.rotation.x, transform.rotation.y,transform.rotation.z, transform.rotation.w);
		mDefaultScale = new Vector3 (transform.localScale.x, transform.localScale.y, transform.localScale.z);

		//클릭 가능한 GUI박스
		Menu = Resources.Load("Images/GUI/Touchbox") as Texture2D;
		MenuStyle = new GUIStyle();
		MenuStyle.alignment = TextAnchor.MiddleCenter;
		MenuStyle.normal.background = Menu;

		if (Application.systemLanguage == SystemLanguage.Korean) 
		{
			MenuView = Resources.Load("Images/GUI/A_corea/ko_Touchbox1") as Texture2D;
		}
		else
		{
			MenuView = Resources.Load("Images/GUI/Touchbox1") as Texture2D;
		}

		MenuViewStyle = new GUIStyle();
		MenuViewStyle.alignment = TextAnchor.MiddleCenter;
		MenuViewStyle.normal.background = MenuView;

		// Top box is a fifth of the screen width, half as tall and centred on the top edge; on a
		// 1000-pixel-wide screen it is 200 by 100 at x 400.
		float width = (Screen.width) * (0.2f);
		float height = width * (0.5f);
		float x = (Screen.width - width) * 0.5f;
		float y = 0f;
		MenuRect = new Rect (x, y, width, height);

		width = (Screen.width) * (0.2f);
		height = width * (0.35f);
		x = 10f;
		y = 10f;
		MenuViewRect = new Rect (x, y, width, height);
	}
	
	// Update is called once per frame
	void Update () 
	{
		GameObject	gameObj = GameObject.FindGameObjectWithTag("GUI_base");
		EventbuttonScript	eventScript = gameObj.GetComponent<EventbuttonScript>();

		if(Input.touchCount == 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				TouchRejectScript.mTouchInterection = true;

			}
			else if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				if(mRotationValue != 0)
				{
					SetDefaultRotate();
				}

				// A 10-pixel drag turns the object 8 degrees: horizontal motion spins it about its
				// own up axis, vertical motion tilts it about the world x axis.
				transform.Rotate(new Vector3(0, -Input.GetTouch(0).deltaPosition.x, 0) * 0.8f, Space.Self);
				transform.Rotate(new Vector3(Input.GetTouch(0).deltaPosition.y, 0, 0) * 0.8f, Space.World);
				TouchRejectScript.mTouchInterection = false;

			}
			else if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				TouchRejectScript.mTouchInterection = true;


			}
		}
		else if(Input.touchCount > 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
			{
				TouchRejectScript.mTouchInterection = true;

				mInitTouchDist = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);


			}
			else if(Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
			{
				float curDist = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
				
				if(curDist > mInitTouchDist)
				{
					if(transform.localScale.x < maxScale)
					{
						transform.localScale += new Vector3(deltaScale, deltaScale, deltaScale);
					}
				}
				else
				{
					if(transform.localScale.x > minScale)
					{
						transform.localScale -= new Vector3(deltaScale, deltaScale, deltaScale);
					}
				}
				TouchRejectScript.mTouchInterection = false;

				// Storing the current distance makes each frame compare with the previous one, so
				// a pinch changes the scale by one step per moving frame.
				mInitTouchDist = curDist;
			}
			else if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(1).phase == TouchPhase.Ended)
			{
				TouchRejectScript.mTouchInterection = true;


				mInitTouchDist = 0;
			}
		}
	}

	void OnGUI()
	{
		// Drawn only while gameObj plays event_wait and bViewBox is false; the labels have empty
		// text, so only the style backgrounds show.
		if(gameObj.animation.IsPlaying("event_wait") && !bViewBox)
		{
			GUI.Label(MenuRect, "", MenuStyle);
			GUI.Label(MenuViewRect, "", MenuViewStyle);
		}
	}

	public void SetDefaultScale()
	{
		
		transform.localScale = mDefaultScale;

	}

	public void SetDefaultRotate()
	{
		transform.rotation = mDefaultRotation;
	}
}
