/*
 * Moves and animates one character from the on-screen joystick, but only in frames where the
 * tracker check says content is showing and this object's ContentID is found. While the joystick
 * is touched, moveAngle turns toward the joystick angle, the model's yaw follows it, and its local
 * position steps across the ground plane. When the GUI base is in walk mode, the looping wait or
 * walk animation and sound clip are swapped to follow the touch state. Foot effects are hidden
 * when not touching or when the marker is lost. Update relies on the clips and the joystick
 * reference that Start caches.
 */
using UnityEngine;

public class WalkScript38 : MonoBehaviour {

	//************移動関連パラメータ*************//
	private GameObject obj;
	private JoyStickScript script;
	private CheckMarkerScript checkMarkerScript;
	/// <summary>
	/// Holds the Euler angles copied from the transform each tracked frame; only y is rewritten
	/// before it is set back.
	/// </summary>
	public Vector3 turn;//自然な往復移動用に必要なローカル座標
	
	private Vector2 move;//2次元ベクトル
	private Vector3 movePos;//3次元ベクトル
	
	private Vector3 natural_Rot;
	private Vector3 natural_Pos;
	private Vector3 Now_Pos;
	private Vector3 fix_pos;
	
	/// <summary>
	/// Heading in degrees that trails the joystick angle; the wrap steps keep it near the range 0
	/// to 360.
	/// </summary>
	private float moveAngle;
	
	public bool bShowContent;
	public int ContentID;// このオブジェクトのコンテンツID
	public bool PosFix;//固定用（テスト用）
	public int cnt;

	private float touchMoveAtan;//タッチ操作中の動く量
	private float touchMoveAngle;//タッチ操作中の動く角度
	bool evenflag;
	//**************SE関連パラメータ*************//
	Object[] audioClips;// サウンド用
	public string audio_path;

	//**************移動関連パラメータ*************//
	GlobalScript_38 GloScript;// アニメーション情報が入ったスクリプト

	private float AniTime;
	
	private AnimationState state;
	private string ANI_WAIT = "wait";
	private string ANI_WALK = "walk";
	private string ANI_WAIT_1 = "wait_1";
	private string ANI_WALK_1 = "walk_1";

	int effectCount;

	/// <summary>
	/// Update dereferences every element, so none may be null; while not touching, each also needs
	/// its own Animation.
	/// </summary>
	public GameObject[] footEffect;
	private Vector3 ObjPosion;
	/// <summary>
	/// Largest change to moveAngle in one frame, in degrees.
	/// </summary>
	private float rotation_speed = 8f;
	private float lockAngle = 10f;
	
	//************エフェクト用変数***************//
	public GameObject[] footDummy;

	//**************初期化メソッド***************//
	void Start () {
		GetAudioClips();

		GloScript = transform.GetComponent<GlobalScript_38>();
		
		obj = GameObject.FindGameObjectWithTag("JoyStick");
		script = obj.GetComponent("JoyStickScript") as JoyStickScript;
		
		GameObject guibase = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript GUIbasebtnScript = guibase.GetComponent("BasebuttonScript") as BasebuttonScript;
		
		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
	}
	void GetAudioClips(){
		audioClips = new Object[15];
		// LoadAll replaces the 15-slot array just made, so the length is whatever is found under
		// audio_path; Update indexes 1 and 2, so at least three assets must load.
		audioClips = Resources.LoadAll(audio_path);
		transform.audio.Stop();
	}
	
	//**************定常メソッド*****************//
	void  Update (){
		
		float ua;
		
		GameObject guibase = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript GUIbasebtnScript = guibase.GetComponent("BasebuttonScript") as BasebuttonScript;
		
		GameObject ctobj = GameObject.FindGameObjectWithTag("TrackerCheck");
		CheckMarkerScript chmS = ctobj.GetComponent("CheckMarkerScript") as CheckMarkerScript;
		
		// If either check fails, the else branch hides every foot effect, and nothing moves or
		// changes animation this frame.
		if(chmS.IsShowing()==true && chmS.GetFoundContentID(ContentID)==true)
		{	
			
		//***************移動メソッド*****************//
			turn = transform.localEulerAngles;
			
			if(script.touchIn)//触ったら->移動開始
			{
				//公式座標軸ずれによる修正
				if(script.MoveAngle>moveAngle)
				{
					// The gap picks the shorter way round: under 180 the heading steps toward the
					// target, and over 180 it steps the other way and wraps. E.g. target 10 from
					// 350 goes 358, then 366 wraps to 6, then the gap of 4 is under rotation_speed
					// and it snaps to 10. A gap of exactly 180 matches neither test and leaves
					// moveAngle unchanged.
					if((script.MoveAngle-moveAngle)<180f){
						if((script.MoveAngle-moveAngle)<rotation_speed){
							moveAngle = script.MoveAngle;
						} else {
							moveAngle += rotation_speed;
						}
					} else if ((script.MoveAngle-moveAngle)>180f){
						moveAngle -= rotation_speed;
						if(moveAngle<0){
							moveAngle += 360f;
						}
					}
				} else {
					// Mirror case for a target at or below the heading: target 350 from 10 goes 2,
					// then -6 wraps to 354, then it snaps to 350.
					if((moveAngle-script.MoveAngle)<180f){
						if((moveAngle-script.MoveAngle)<rotation_speed){
							moveAngle = script.MoveAngle;
						} else {
							moveAngle -= rotation_speed;
						}
					} else if ((moveAngle-script.MoveAngle)>180f){
						moveAngle += rotation_speed;
						if(moveAngle>360){
							moveAngle -= 360f;
						}
					}
				}
	
				// Yaw is 270 minus the heading, lifted by 360 when negative. Heading 90 gives 180;
				// heading 300 gives -30, stored as 330.
				if(270-moveAngle<0)//自然な側面移動ができる-------
				{
					turn.y = 270-moveAngle + 360;
				}
				else
				{
	  				turn.y = 270-moveAngle;
				}
				
				transform.localEulerAngles = turn;
				//Camera.mainを調整しても3Dモデルが回転、移動しているようにしか見えなかったので、
				//移動速度を大きくしてカメラが動いているように見せる
				
				float rad_angle = moveAngle *Mathf.PI /180;
				// The step runs against the cosine and sine of the heading on x and z. At 0.03,
				// heading 0 lowers x by 0.03 and heading 90 lowers z by 0.03, per frame with no
				// frame time applied.
				move.x = Mathf.Cos(rad_angle);
				move.y = Mathf.Sin(rad_angle);
				
				move.x  *= 0.03f;
				move.y  *= 0.03f;
				
				//↑地面用移動座標計算
				movePos = transform.localPosition;
				movePos.x -= move.x;
				movePos.z -= move.y;
				
				transform.localPosition = movePos;
			

			}
			else
			{
				//足オブジェクト消去
				for(int i = 0; i < footEffect.Length ;i++){
					// Only effects whose animation has stopped are hidden, so one still playing
					// finishes first.
					if(!footEffect[i].transform.animation.isPlaying){
						SetRenderControl(footEffect[i],false);
					}
				}
			}
			// This runs after the movement step, so it overrides that yaw with 340; moveAngle is
			// left as it was, so the next touch eases from the old heading.
			if(script.defaultAngle==true)
			{
				turn.y = 340f;
				transform.localEulerAngles = turn;
			}
			
			
			
			// Sound and animation switch only in walk mode with roar and eat_1 both off; otherwise
			// whatever is playing carries on.
			if(GUIbasebtnScript.walk ==true &&
				GUIbasebtnScript.roar==false &&
				GUIbasebtnScript.eat_1==false
			)
			{
				
		 		//  アイドル<->歩行
		 		if( script.touchIn==false //タッチしていない時
		 			&& !transform.animation.IsPlaying(ANI_WAIT) 
		 			&& !transform.animation.IsPlaying("enter")
					&& !GloScript.initFlag
				){		
					// The guards keep this from firing again once wait is playing; it also waits
					// out enter and a set GloScript.initFlag. Clip 1 is set looping before the
					// cross-fade.
					transform.audio.Stop();
					transform.audio.loop = true;
					transform.audio.clip = (AudioClip)audioClips[1];
					transform.audio.Play();
	            	transform.animation.CrossFade(ANI_WAIT,0.5f);
				}
				
				// The guard on walk already playing makes this fire once per touch; clip 2 loops
				// and effectCount restarts at 0.
				if(script.touchIn==true //タッチしている時
		 			&& !transform.animation.IsPlaying(ANI_WALK)
		 		){
					state = animation[ANI_WALK];
					transform.audio.loop = true;
					transform.audio.clip = (AudioClip)audioClips[2];
					transform.audio.Play();
	            	transform.animation.CrossFade(ANI_WALK,0.5f);
		 			effectCount = 0;
				}
			}			
			
			evenflag = false;
		}
		else{
			// With the marker lost, every foot effect is hidden at once, even mid-animation.
			for(int i = 0; i < footEffect.Length ;i++){
				SetRenderControl(footEffect[i],false);
			}
		}
		
	}

	/// <summary>
	/// Sets enabled to flag on each Renderer of Obj and its children, writing only the ones that
	/// differ.
	/// </summary>
	void  SetRenderControl ( GameObject  Obj ,   bool  flag  ){
		
		//子階層も変更
		var renders = Obj.transform.GetComponentsInChildren<Renderer>();
		foreach(var render in renders) {
			if(render.enabled != flag){
				render.enabled = flag;
			}
		}
	}
 
}
