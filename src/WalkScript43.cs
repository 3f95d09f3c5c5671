/*
 * Walks the object this component sits on under joystick control, but only while the
 * CheckMarkerScript on TrackerCheck reports this ContentID as found; when it does not, the foot
 * effects are hidden instead. Start caches the JoyStickScript and GlobalScript_43 and loads the
 * clips under audio_path. Every Update eases moveAngle toward the joystick's MoveAngle and sets
 * yaw and position from it. It then switches between the wait and walk animations and clips
 * according to the BasebuttonScript flags on GUI_base.
 */
using UnityEngine;

public class WalkScript43 : MonoBehaviour {
	
	private GameObject obj;
	private JoyStickScript script;
	private CheckMarkerScript checkMarkerScript;
	private GlobalScript_43 GloScript;
	//アニメーションの名前
	private string ANI_WAIT = "wait";
	private string ANI_WALK = "walk";
	private string ANI_WAIT_1 = "wait_1";
	private string ANI_WALK_1 = "walk_1";
	public Vector3 turn;
	private Vector2 move;
	private Vector3 movePos;
	private Vector3 natural_Rot;
	private Vector3 natural_Pos;
	private Vector3 Now_Pos;
	private Vector3 fix_pos;
	//タッチした方向
	private float moveAngle;
	private float touchMoveAtan;
	private float touchMoveAngle;

	public bool bShowContent = false;
	public int ContentID;
	public bool PosFix;

	//---------壁判定--------------
	//角度の判定用変数
	private bool evenflag;
	public int cnt = 0;					//壁判定用
	private float rotation_speed = 8.0f;	//機動力
	private float lockAngle = 10.0f;	//壁判定時のロックするまでのマージン
	//---------------------------
	//状態遷移
	//--------MoveSet---------
	//オーディオ
	private Object[] audioClips;
	public string audio_path;
	//アニメーション
	private float AniTime = 0;
	private AnimationState state;
	private int effectCount = 0;
	public GameObject[] footEffect;
	Vector3 ObjPosion;
	public GameObject[] footDummy;
	//-----------------------
	
	void Start () {
		GetAudioClips();
		GloScript = transform.GetComponent<GlobalScript_43>();
		obj = GameObject.FindGameObjectWithTag("JoyStick");
		script = obj.GetComponent<JoyStickScript>();
		GameObject gameManager = GameObject.FindGameObjectWithTag("GUI_base");
		var ts = gameManager.GetComponent<BasebuttonScript>();
		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
	}
	void GetAudioClips(){
		audioClips = new Object[15];								//入れる数を指定する
		// LoadAll sets the array length to the number of assets under audio_path; Update reads
		// indices 1 and 2 as AudioClip, so that folder needs at least three assets with clips at
		// those indices.
		audioClips = Resources.LoadAll(audio_path);		//resourcesフォルダの中から指定したフォルダの中のクリップを配列に入れる
		audio.Stop();												//オーディオをストップさせておく
	}
	
	void Update () {
		GameObject gameManager = GameObject.FindGameObjectWithTag("GUI_base");
		var ts = gameManager.GetComponent<BasebuttonScript>();
		CheckMarkerScript checkScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

		//トラッキングの判定
		if (checkScript.IsShowing() && checkScript.GetFoundContentID(ContentID)){
			turn = transform.localEulerAngles;
			//移動
			if(script.touchIn){
				// Moves the heading the shorter way by at most rotation_speed (8) a frame:
				// moveAngle 100 toward MoveAngle 90 has a gap of 10, not under 8, so it drops to
				// 92, then snaps to 90. Gaps over 180 step the other way and wrap at 0 or 360; a
				// gap of exactly 180 makes no change.
				if(script.MoveAngle>moveAngle){
					if(script.MoveAngle-moveAngle<180.0f){
						if(script.MoveAngle-moveAngle<rotation_speed){
							moveAngle=script.MoveAngle;
						}else{
							moveAngle+=rotation_speed;
						}
					}else if(script.MoveAngle-moveAngle>180.0f){
						moveAngle-=rotation_speed;
						if(moveAngle<0.0f){
							moveAngle+=360.0f;
						}
					}
				}else{
					if(moveAngle-script.MoveAngle<180.0f){
						if(moveAngle-script.MoveAngle<rotation_speed){
							moveAngle=script.MoveAngle;
						}else{
							moveAngle-=rotation_speed;
						}
					}else if(moveAngle-script.MoveAngle>180.0f){
						moveAngle+=rotation_speed;
						if(moveAngle>360.0f){
							moveAngle-=360.0f;
						}
					}
				}
				// Yaw is 270 minus the heading, plus 360 when below zero: moveAngle 270 yields 0.
				if(270-moveAngle<0.0f){
					turn.y=270.0f-moveAngle+360.0f;
				}else{
					turn.y=270.0f-moveAngle;
				}
				transform.localEulerAngles=turn;
				
				// The step is 0.3 local units per frame against the heading's cosine and sine,
				// with no Time.deltaTime factor: moveAngle 270 has sine -1, so z rises by 0.3.
				float angle_rad=moveAngle*Mathf.PI/180.0f;
				move.x=Mathf.Cos(angle_rad);
				move.y=Mathf.Sin(angle_rad);
				move.x*=0.3f;
				move.y*=0.3f;
				
				movePos=transform.localPosition;
				movePos.x-=move.x;
				movePos.z-=move.y;
				transform.localPosition=movePos;
			}else{
				// While no touch is held, a foot effect is hidden only once its Animation is no
				// longer playing.
				for(int i=0;i<footEffect.Length;i++){
					if(!footEffect[i].transform.animation.isPlaying){
						SetRenderControl(footEffect[i], false);
					}
				}
			}
			//振り向かせる
			if(script.defaultAngle){
				// Applied after the steering, so this yaw wins for the frame, but the position
				// step already followed moveAngle.
				turn.y=340.0f;
				transform.localEulerAngles=turn;
			}
			//--AnimationSet-----
			if(ts.walk && (!ts.roar)&&(!ts.eat_1)){
				// All operands of & are evaluated; wait needs both wait and enter stopped and
				// GloScript.initFlag false.
				if(!script.touchIn & (!animation.IsPlaying(ANI_WAIT)) & (!animation.IsPlaying("enter")) && GloScript.initFlag == false){
					audio.Stop ();
					audio.loop = true;									//ループ再生する
					audio.clip = (AudioClip)audioClips[1];				//指定した名前の音を入れる
					audio.Play (); 							//再生をいつでも可にする
					animation.CrossFade(ANI_WAIT,0.5f);
				}else if(script.touchIn & (!animation.IsPlaying(ANI_WALK))) {
					state = animation[ANI_WALK];
					audio.loop = true;									//ループ再生する
					audio.clip = (AudioClip)audioClips[2];				//指定した名前の音を入れる
					audio.Play (); 							//再生をいつでも可にする
					animation.CrossFade(ANI_WALK,0.5f);
					effectCount = 0;
				}
			}
			evenflag = false;
		
		}else{
			for(int i=0;i<footEffect.Length;i++){
				SetRenderControl(footEffect[i], false);
			}
		}
	}
	/// <summary>
	/// Sets enabled to flag on Obj's own and child renderers, touching only those that differ; this
	/// class only passes false.
	/// </summary>
	void SetRenderControl(GameObject Obj, bool flag){
		Renderer[] objs = Obj.transform.GetComponentsInChildren<Renderer>();
		foreach(Renderer obj1 in objs){
			if(obj1.enabled != flag){
				obj1.enabled = flag;
			}
		}
	}
}
