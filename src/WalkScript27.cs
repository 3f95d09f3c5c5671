/*
 * Moves and turns this object from joystick input while the CheckMarkerScript tagged TrackerCheck
 * reports showing and has found ContentID. Each Update eases moveAngle toward the joystick angle,
 * sets the yaw from it and steps the position along that heading. It then picks looping wait or
 * walk clips and animations from BasebuttonScript flags. When that check fails, every footEffect
 * is hidden through SetRenderControl.
 */
using UnityEngine;

public class WalkScript27 : MonoBehaviour {
	private GameObject obj;
	private JoyStickScript script;
	private CheckMarkerScript checkMarkerScript;
	public Vector3 turn;
	
	private Vector2 move;
	private Vector3 movePos;

	private Vector3 natural_Rot;
	private Vector3 natural_Pos;
	private Vector3 Now_Pos;

	private Vector3 fix_pos;
	private float moveAngle;

	public bool bShowContent;
	public int ContentID;
	public bool PosFix;
	public int cnt;

	private float touchMoveAtan;
	private float touchMoveAngle;

	private bool evenflag;

	private Object[] audioClips;
	public string audio_path;
	private GlobalScript_27 GloScript;

	private float AniTime;
	private AnimationState state;
	private string ANI_WAIT="wait";
	private string ANI_WALK="walk";
	private string ANI_WAIT_1="wait_1";
	private string ANI_WALK_1="walk_1";
	private int effectCount;
	public GameObject[] footEffect;

	private Vector3 ObjPosion;

	public GameObject[] footDummy;
	private float rotation_speed=8.0f;

	private float lockAngle=10.0f;

	// Use this for initialization
	void Start () {
		GetAudioClips();

		GloScript=transform.GetComponent<GlobalScript_27>();
		// If no object carries the tag, the lookup yields null and the following GetComponent call
		// throws.
		obj = GameObject.FindGameObjectWithTag("JoyStick");
		script = obj.GetComponent<JoyStickScript>();
		GameObject GUI_base=GameObject.FindGameObjectWithTag("GUI_base") as GameObject;
		BasebuttonScript BBS=GUI_base.GetComponent<BasebuttonScript>();

		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
	}

	/// <summary>
	/// Update reads indexes 1 and 2 of the LoadAll result, so audio_path must hold at least three
	/// assets.
	/// </summary>
	private void GetAudioClips () {
		audioClips = new Object[15];
		audioClips = Resources.LoadAll(audio_path);
		transform.audio.Stop();
	}

	// Update is called once per frame
	void Update () {
		GameObject GUI_base=GameObject.FindGameObjectWithTag("GUI_base") as GameObject;
		BasebuttonScript BBS=GUI_base.GetComponent<BasebuttonScript>();
		CheckMarkerScript CMS = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
		if(CMS.IsShowing() == true && CMS.GetFoundContentID(ContentID) == true){
			turn=transform.localEulerAngles;
			if(script.touchIn){
				// Turns at most rotation_speed degrees per frame the shorter way round, wrapping
				// at 0/360: from 10 toward 350 the gap 340 exceeds 180, so it goes 2, then -6
				// wraps to 354, then the gap of 4 snaps to 350. A gap of exactly 180 leaves
				// moveAngle unchanged.
				if(script.MoveAngle>moveAngle){
					if(script.MoveAngle-moveAngle<180){
						if(script.MoveAngle-moveAngle<rotation_speed){
							moveAngle=script.MoveAngle;
						}
						else{
							moveAngle+=rotation_speed;
						}
					}
					else if(script.MoveAngle-moveAngle>180){
						moveAngle-=rotation_speed;
						if(moveAngle<0){
							moveAngle+=360;
						}
					}
				}
				else{
					if(moveAngle-script.MoveAngle<180){
						if(moveAngle-script.MoveAngle<rotation_speed){
							moveAngle=script.MoveAngle;
						}
						else{
							moveAngle-=rotation_speed;
						}
					}
					else if(moveAngle-script.MoveAngle>180){
						moveAngle+=rotation_speed;
						if(moveAngle>360){
							moveAngle-=360;
						}
					}
				}
				
				// Yaw is 270 minus the heading, lifted by 360 when negative: moveAngle 0 gives
				// 270, moveAngle 300 gives 330.
				if((270.0f-moveAngle)<0){
					turn.y=270.0f-moveAngle+360;
				}
				else{
					turn.y=270.0f-moveAngle;
				}
				transform.localEulerAngles=turn;
				float RadCon=moveAngle*Mathf.PI/180.0f;//ラジアンに変換
				move.x=Mathf.Cos(RadCon);
				move.y=Mathf.Sin(RadCon);
				move.x*=0.013f;
				move.y*=0.013f;
				
				// Moves 0.013 local units per frame against the heading vector: moveAngle 180
				// steps toward +x, 270 toward +z.
				movePos=transform.localPosition;
				movePos.x-=move.x;
				movePos.z-=move.y;
				transform.localPosition=movePos;
			}
			else{
				// With the stick released, a foot effect is hidden only once its own animation
				// stops.
				for(int i=0; i<footEffect.Length; i++){
					if(!footEffect[i].transform.animation.isPlaying){
						SetRenderControl(footEffect[i], false);
					}
				}
			}
			// Runs after the joystick turn, so defaultAngle overrides that frame's yaw with 340.
			if(script.defaultAngle){
				turn.y=340.0f;
				transform.localEulerAngles=turn;
			}
			if(BBS.walk && !BBS.roar && !BBS.eat_1){
				// The IsPlaying checks keep the clip and crossfade from restarting each frame;
				// idle also waits for the enter animation to end and for initFlag to be clear.
				if(!script.touchIn && !transform.animation.IsPlaying(ANI_WAIT) && !transform.animation.IsPlaying("enter") && !GloScript.initFlag){
					transform.audio.Stop();
					transform.audio.loop=true;
					transform.audio.clip=(AudioClip)audioClips[1];
					transform.audio.Play();
					transform.animation.CrossFade(ANI_WAIT,0.5f);
				}
				else if(script.touchIn && !transform.animation.IsPlaying(ANI_WALK)){
					state=animation[ANI_WALK];
					transform.audio.loop=true;
					transform.audio.clip=(AudioClip)audioClips[2];
					transform.audio.Play();
					transform.animation.CrossFade(ANI_WALK,0.5f);
					effectCount=0;
				}
			}
			evenflag=false;
		}
		else{
			for(int i=0; i<footEffect.Length; i++){
				SetRenderControl(footEffect[i], false);
			}
		}
	}
	/// <summary>
	/// Writes enabled only on renderers in Obj or its children whose state differs from flag.
	/// </summary>
	private void SetRenderControl(GameObject Obj, bool flag)
	{
		Renderer[] RendererKey = Obj.transform.GetComponentsInChildren<Renderer>();
		foreach(Renderer R in RendererKey)
		{
			if(R.enabled != flag){
				R.enabled = flag;
			}
		}
	}
}
