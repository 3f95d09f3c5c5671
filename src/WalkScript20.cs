/*
 * Drives a marker-tracked character from an on-screen joystick each frame. While the TrackerCheck
 * object reports content ContentID as found, the stored heading eases toward the joystick angle,
 * and the model is turned and stepped along that heading. The wait or walk animation and its
 * looping audio are switched whenever the input state changes. Start caches the joystick, tracker
 * and GlobalScript_20 components and loads the audio once, and Update relies on those references
 * and on audioClips holding at least three entries. When the content is not found, the renderers
 * of every foot effect are hidden instead.
 */
using UnityEngine;

public class WalkScript20 : MonoBehaviour {

		GameObject obj;
		JoyStickScript script;
		CheckMarkerScript checkMarkerScript;

		public Vector3	turn;//ひだり一回転したとき
		Vector2 move; // XZ座標のみで動く
		Vector3 movePos;//移動先を記録しカメラの移動に合わせて反映
		Vector3	natural_Rot;//デフォの回転
		Vector3 natural_Pos;//デフォの位置

		Vector3 Now_Pos;
		Vector3 fix_pos;
		/// <summary>
		/// Smoothed heading in degrees that trails the joystick's MoveAngle. It keeps its value
		/// across frames and is wrapped by 360 when a step passes 0 or 360.
		/// </summary>
		private float moveAngle;
	
		public bool	bShowContent;//コンテンツが表示されているか
		public int ContentID;
	
		public bool PosFix;//位置が修正されているか

		public int cnt;
		
		private float 	touchMoveAtan; // スティックの操作具合
		private float 	touchMoveAngle; // 当たり判定での消える角度
	
		private bool	evenflag;

	//アニメーションとファイルパスを保存しおく。	
	private Object[] audioClips;
	public string audio_path;	
	
	// 値渡し用
	private GlobalScript_20   GloScript;
	
	private float 			AniTime;
		
	//キャラアニメ遷移関係
	private AnimationState		state;

		int	effectCount;
	    Vector3 ObjPosion;


		private string ANI_WAIT = "wait";
		private string ANI_WALK = "walk";
		private string ANI_WAIT_1 = "wait_1";
		private string ANI_WALK_1 = "walk_1";
	
		// 歩く速度
		float rotation_speed = 8f;
		private float lockAngle = 10f;

		/// <summary>
		/// FindGameObjectWithTag returns null when no object has the tag, so objects tagged
		/// JoyStick and TrackerCheck must exist before this runs or the GetComponent calls throw.
		/// </summary>
		void Start()
		{
			GetAudioClips();// オーディオファイル読み込み
			GloScript = transform.GetComponent<GlobalScript_20>();
			obj 	 = GameObject.FindGameObjectWithTag ("JoyStick");// ジョイスティックをタグを使って取得
			script 	 = obj.GetComponent<JoyStickScript>();
		
			GameObject guiObj = GameObject.FindGameObjectWithTag("GUI_base");
			BasebuttonScript buttonScript = guiObj.GetComponent<BasebuttonScript>();
		
			checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
		}
	
		//歩きモーションに使う音をロード
		void GetAudioClips(){
			audioClips = new Object[15];
			// The LoadAll result replaces the array. Update casts entries 1 and 2 to AudioClip, so
			// the folder at audio_path must load at least three objects, and those two must be
			// clips.
			audioClips = Resources.LoadAll(audio_path);	
   			audio.Stop();
		}

		void Update()
		{
		
			float temp;

			//////// ボタンの状態を読み込み //////
			GameObject guiObj = GameObject.FindGameObjectWithTag("GUI_base");// UI全体をタグを使って取得
			BasebuttonScript buttonScript = guiObj.GetComponent<BasebuttonScript>();
		
			CheckMarkerScript check = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
			// Turning, moving and animation switching happen only while the tracker is showing and
			// content ContentID is found; otherwise the else branch hides all foot effects.
			if( check.IsShowing() && check.GetFoundContentID(ContentID) ){
			
				// Copying the current euler angles first keeps the x and z rotation; only y is
				// rewritten below.
				turn = transform.localEulerAngles;
				
				// ジョイスティックに触れていて、静止していなければ回転する
				if( script.touchIn == true ){
					
					// 回転
					if(script.MoveAngle > moveAngle){
						// Turns the shorter way round by at most rotation_speed (8) degrees a
						// frame and snaps to the target once within 8. Example: moveAngle 10 and
						// MoveAngle 350 give a gap of 340, so moveAngle goes to 2, then -6 wraps
						// to 354, then the else branch sees a gap of 4 and snaps to 350. A gap of
						// exactly 180 matches neither test, so moveAngle holds that frame.
						if(script.MoveAngle - moveAngle < 180){
						    if(script.MoveAngle - moveAngle< rotation_speed){
								moveAngle = script.MoveAngle;
							}else{
								moveAngle += rotation_speed;
							}
						}else if(script.MoveAngle - moveAngle > 180){
						    moveAngle -= rotation_speed;
							if(moveAngle < 0){
								moveAngle += 360;
							}
				
						}
					}else{
						if(moveAngle - script.MoveAngle < 180){
						    if(moveAngle - script.MoveAngle < rotation_speed){
								moveAngle = script.MoveAngle;
							}else{
								moveAngle -= rotation_speed;
							}
						}else if(moveAngle - script.MoveAngle > 180){
						    moveAngle += rotation_speed;
							if(moveAngle > 360){
								moveAngle -= 360;
							}
						}	
					}
					// Yaw is 270 minus the heading, folded into 0..360: moveAngle 0 gives 270, and
					// 300 gives -30, which becomes 330.
					if(270 - moveAngle < 0){
						turn.y = (270 - moveAngle) + 360;
					}else{
					turn.y = 270 - moveAngle;
					}// 回転直接指定用ここまで
				transform.localEulerAngles = turn;

					
				// 移動計算用ベクトルを作成、型式は90度ズレなので、-計算
					temp = moveAngle * Mathf.PI / 180;
					// Unit direction of moveAngle. The subtraction below moves opposite to it, so
					// moveAngle 0 lowers x and moveAngle 90 lowers z.
					move.x = Mathf.Cos(temp);
					move.y = Mathf.Sin(temp);
				
				// 移動量を調整
				move.x = move.x * 0.013f;
				// The step is a fixed 0.013 local units per frame, not scaled by frame time. For
				// example, moveAngle 0 moves the model 0.013 along -x each frame the stick is
				// held.
				move.y = move.y * 0.013f;
		
				// 移動させる演算
				movePos = transform.localPosition;
				movePos.x -= move.x;
				movePos.z -= move.y;
				
				transform.localPosition = movePos;
					
				}else {
				// 移動しなくなった場合、エフェクトを即座に消す
					for(int i = 0;i < footEffect.Length;i++){
						// Only effects whose own Animation has stopped are hidden, so a playing
						// effect finishes first; each footEffect element must carry an Animation
						// component for this read.
						if(!footEffect[i].transform.animation.isPlaying){
						SetRenderControl( footEffect[i], false);
						}
					}
				}
				
				
			// 真横を見るとき
				if(script.defaultAngle == true){
					// Runs after the joystick turn, so a set defaultAngle overrides the yaw with
					// 340 this frame while moveAngle keeps its value.
					turn.y = 340;
					transform.localEulerAngles = turn;
				}
				
				// アニメのリピート設定
				if(buttonScript.walk == true && buttonScript.roar == false && buttonScript.eat_1 == false){
					// Applies only while walk is on and roar and eat_1 are off. The IsPlaying
					// guards make each switch fire once per change of input rather than every
					// frame. Idle starts clip 1 looped with wait, and only when neither wait nor
					// enter is playing and GloScript.initFlag is false.
					if(script.touchIn == false && !animation.IsPlaying(ANI_WAIT) && !animation.IsPlaying("enter") && (GloScript.initFlag==false) ){
						audio.Stop();
						audio.loop = true;
						audio.clip = (AudioClip)audioClips[1];
						audio.Play();
						
						animation.CrossFade(ANI_WAIT, 0.5f);
						
					}
					else if(script.touchIn == true && !animation.IsPlaying(ANI_WALK)){
						// Calling Play with the new clip replaces the idle sound, and walk
						// crossfades over 0.5 s.
						state= animation[ANI_WALK];
						audio.loop = true;
						audio.clip = (AudioClip)audioClips[2];
						audio.Play();
						
						animation.CrossFade(ANI_WALK, 0.5f);
						effectCount=0;
					}
					
				}
				evenflag = false;
				
			}
			else{
				for(int i = 0;i < footEffect.Length;i++){
					// 強制的に消す
					SetRenderControl( footEffect[i], false);
				}
			}
		}

		// エフェクト管理、エフェクトの目に見えない壁をオフ、オンにしてエフェクトを見えなくしたりできる（親のオンオフで消しても子はそのまま
		void SetRenderControl( GameObject Obj, bool flag ){
			// GetComponentsInChildren includes the object's own Renderer, and enabled is written
			// only where it differs from flag.
			Renderer[] rs = Obj.transform.GetComponentsInChildren<Renderer>();
			foreach (Renderer r in rs){
				if( r.enabled != flag ){
					r.enabled = flag;
				}
			}
		}
	/// <summary>
	/// Effect objects assigned in the inspector; Update indexes them by position and reads each
	/// one's Animation.
	/// </summary>
	public GameObject[] footEffect;
	public GameObject[] footDummy;
	}
