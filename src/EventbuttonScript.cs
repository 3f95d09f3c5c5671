using UnityEngine;

/// <summary>
/// Sits on the event scene's GUI_base object, where TouchInteractionScript looks it up. Its one
/// button, bottom right, plays the click and goes back to the AR scene through eventTOsmart.
/// </summary>
public class EventbuttonScript : MonoBehaviour {

	Texture2D EventA;
	Texture2D EventD;
	GUIStyle EventStyle;
	Rect EventRect;

	void Start () {
		GetButtonTextureFromResource();
		MakeBtnStyle();
		GetButtonRect();
	}

	public void GetButtonTextureFromResource() {
		EventA 		= Resources.Load("Images/GUI/EventA") as Texture2D;
		EventD 		= Resources.Load("Images/GUI/EventD") as Texture2D;
	}

	public void MakeBtnStyle() {
		EventStyle 							= new GUIStyle();
		EventStyle.alignment  				= TextAnchor.MiddleCenter;
		EventStyle.normal.background 		= EventA;
		EventStyle.active.background 		= EventD;
	}

	public void GetButtonRect() {
		// Pixel margin, not scaled with screen size.
		float margin 					= 10.0f;

		// Square, 9% of screen width, 10 px in from the right and bottom edges; on a 1000 x 600
		// screen that is (900, 500, 90, 90).
		float EventWidth 				= Screen.width * 0.09f;
		float EventHeight 				= EventWidth;
		float EventX 					= Screen.width - EventWidth - margin;
		float EventY 					= Screen.height - EventHeight - margin;
		EventRect 						= new Rect(EventX, EventY, EventWidth, EventHeight);
	}

	void OnGUI () {
		if(GUI.Button(EventRect, string.Empty, EventStyle)) {
			transform.audio.Play();
			Application.LoadLevel("eventTOsmart");
		}
	}
}
