/*
 * Steers a marker-anchored character from an on-screen joystick. Each frame, while the tracker
 * shows the marker and reports this ContentID as found, it eases the heading toward the joystick
 * angle, turns and steps the object, and cross-fades looping wait and walk animations with
 * matching clips according to touch and GUI button flags. Start must run first so that the clips,
 * GloScript and the joystick are cached. Foot-effect renderers are hidden when idle or when the
 * marker is lost.
 */
using UnityEngine;

using UnityEngine.UI;

public class WalkScript28 : MonoBehaviour {

	private GameObject obj;
	private JoyStickScript script;
	private CheckMarkerScript checkMarkerScript;
	public Vector3 turn;
	private Vector2 move;
	Vector3 movePos;
	Vector3 natural_Rot;
	Vector3 natural_Pos;
	Vector3 Now_Pos;
	Vector3 fix_pos;
	/// <summary>
	/// Heading in degrees in the joystick's frame, starting at 0; Update turns it toward
	/// JoyStickScript.MoveAngle by up to rotation_speed per frame.
	/// </summary>
	private float moveAngle;
	public bool bShowContent;
	public int ContentID;
	public bool PosFix;
	public int cnt;
	private float touchMoveAtan;
	private float touchMoveAngle;
	private float rotation_speed = 8f;
	private float lockAngle = 10f;
	private bool evenflag;

	/// <summary>
	/// Update uses entry 1 as the wait loop and entry 2 as the walk loop, so audio_path must yield
	/// at least three assets, with those two being AudioClips.
	/// </summary>
	private Object[] audioClips;
	public string audio_path;
	private GlobalScript_28 GloScript;

	private string ANI_WAIT = "wait";
	private string ANI_WALK = "walk";
	
	private string ANI_WAIT_1 = "wait_1";
	private string ANI_WALK_1 = "walk_1";
	private float AniTime;
	private AnimationState state;

	private int effectCount;
	public GameObject[] footEffect;
	private Vector3 ObjPosion;

	public GameObject[] footDummy;

	void Start () {

		
		GetAudioClips();
		GloScript = transform.GetComponent<GlobalScript_28>();
		obj = GameObject.FindGameObjectWithTag ("JoyStick");
		script = obj.GetComponent<JoyStickScript>();
		
		GameObject GUIobj = GameObject.FindGameObjectWithTag ("GUI_base");
		BasebuttonScript buttonScript = GUIobj.GetComponent<BasebuttonScript>();

		checkMarkerScript = GameObject.FindGameObjectWithTag ("TrackerCheck").GetComponent<CheckMarkerScript>();

	}
	
	
	void GetAudioClips() {
		audioClips = new Object[15];
		// The LoadAll result replaces the 15-slot array, so its length is whatever the resource
		// folder holds.
		audioClips = Resources.LoadAll (audio_path);
		transform.audio.Stop ();
	}

	

	// Update is called once per frame
	void Update () {

		float fingerAngle;

		// Looked up by tag every frame; the local checkMarkerScript hides the field cached in
		// Start.
		GameObject GUIobj = GameObject.FindGameObjectWithTag ("GUI_base");
		BasebuttonScript buttonScript = GUIobj.GetComponent<BasebuttonScript> ();
		
		CheckMarkerScript checkMarkerScript = GameObject.FindGameObjectWithTag ("TrackerCheck").GetComponent<CheckMarkerScript> ();

		if (checkMarkerScript.IsShowing () && checkMarkerScript.GetFoundContentID (ContentID)) {
			turn = transform.localEulerAngles;
			
			if (script.touchIn) {
				// Turns the short way round the circle. With moveAngle 350 and MoveAngle 10 the
				// gap is 340, so the last branch adds 8 to reach 358, then 366 wraps to 6, and the
				// next frame snaps to 10.
				if (script.MoveAngle > moveAngle) {
					if (script.MoveAngle - moveAngle < 180) {
						if (script.MoveAngle - moveAngle < rotation_speed) {
							moveAngle = script.MoveAngle;
						} else {
							moveAngle += rotation_speed;
						}
					} else if (script.MoveAngle - moveAngle > 180) {
						moveAngle -= rotation_speed;
						if (moveAngle < 0) {
							moveAngle += 360;
						}
					}
				} else if (moveAngle - script.MoveAngle < 180) {
					if (moveAngle - script.MoveAngle < rotation_speed) {
						moveAngle = script.MoveAngle;
					} else {
						moveAngle -= rotation_speed;
					}
				} else if (moveAngle - script.MoveAngle > 180) {
					moveAngle += rotation_speed;
					if (moveAngle > 360) {
						moveAngle -= 360;
					}
					
				}
				
				// Yaw is 270 minus the heading, raised by 360 when negative; heading 300 gives
				// 330.
				if ((270 - moveAngle) < 0) {
					turn.y = (270 - moveAngle) + 360;
				} else {
					turn.y = 270 - moveAngle;
				}
				transform.localEulerAngles = turn;
				
				// Steps 0.026 units per frame against (cos, sin) of the heading on x and z;
				// heading 0 moves x by -0.026, heading 90 moves z by -0.026.
				float MA_Info = moveAngle * Mathf.PI /180f;
				
				move.x = Mathf.Cos(MA_Info);
				move.y = Mathf.Sin(MA_Info);
				
				move.x *= 0.026f;
				move.y *= 0.026f;
				
				movePos = transform.localPosition;
				movePos.x -= move.x;
				movePos.z -= move.y;
				
				transform.localPosition = movePos;
			} else {
					// Idle: hides only the foot effects whose own animation has finished.
					foreach(GameObject effect_obj in footEffect) {
						
						if(! effect_obj.transform.animation.isPlaying) {
							// Setting Render
							SetRenderControl(effect_obj, false);
						}
					}
			}
			// Runs after the joystick turn, so defaultAngle wins with yaw 340 for this frame.
			if (script.defaultAngle == true){
				turn.y = 340f;
				transform.localEulerAngles = turn;
			}

			if(buttonScript.walk == true && buttonScript.roar == false && buttonScript.eat_1 == false) {
				// The IsPlaying checks keep wait from restarting every frame and let "enter"
				// finish; GloScript.initFlag suppresses it entirely.
				if(script.touchIn == false
				   && !transform.animation.IsPlaying(ANI_WAIT)
				   && !transform.animation.IsPlaying("enter")
				   
				   ) {


					if(! GloScript.initFlag) {
						transform.audio.Stop ();
						transform.audio.loop = true;
						transform.audio.clip = (AudioClip)audioClips[1];
						transform.audio.Play ();
						
						transform.animation.CrossFade(ANI_WAIT, 0.5f);
					}
				}
				
				// Restarts clip 2 and the walk cross-fade only when walk is not already playing.
				if(script.touchIn == true && !transform.animation.IsPlaying(ANI_WALK)) {
					state = animation[ANI_WALK];
					
					transform.audio.loop = true;
					transform.audio.clip = (AudioClip)audioClips[2];
					transform.audio.Play ();
					
					transform.animation.CrossFade(ANI_WALK, 0.5f);
					
					effectCount = 0;
				}
				
				
			}
			evenflag = false;
		} else {
				foreach(GameObject effect_obj in footEffect) {
					// Setting Render
					SetRenderControl(effect_obj, false);
				}
		}
	}

	
	
	/// <summary>
	/// Sets enabled on every Renderer on Obj and its children, writing only where the value
	/// differs.
	/// </summary>
	void SetRenderControl(GameObject Obj, bool flag) {
		Renderer[] renderers = Obj.transform.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer renderer in renderers){
			
			if(renderer.enabled != flag) {
				renderer.enabled = flag;
			}
			
		}
	}

}
