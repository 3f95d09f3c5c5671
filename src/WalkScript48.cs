/*
 * Moves and animates a marker-tracked character from a touch joystick. Start must run first: it
 * loads the sounds from audio_path and caches the joystick and the GlobalScript_48 that Update
 * reads each frame. While the tracker shows content and finds ContentID, a held stick eases the
 * heading toward the stick angle by up to 8 degrees a frame, turns the object, and steps it 0.033
 * units. Otherwise the foot effects are hidden, and the GUI flags choose the looping wait or walk
 * sound and animation.
 */
using UnityEngine;


public class WalkScript48 : MonoBehaviour {
	
	
	// 移動時に使用するオブジェクト
	private GameObject obj;
	private JoyStickScript script;
	private CheckMarkerScript checkMarkerScript; // マーカー検出に使用
	// 移動時に使用するローカル変数
	public Vector3 turn; // 移動時の回転角
	private Vector2 move; // 移動座標
	private Vector3 movePos; // 3 次元移動座標
	private Vector3 natural_Rot;
	private Vector3 natural_Pos;
	private Vector3 Now_Pos;
	private Vector3 fix_pos; // コンテンツの表示しているとき、ターゲットからはずれたとき
	private float moveAngle; // 移動方向
	// マーカー通信用のフラグ変数
	public bool bShowContent; // true: キャラ表示中 / false: キャラ非表示   
	public int ContentID; // コンテンツIDの格納変数 
	public bool PosFix; // true: PlayerModel の位置を固定する / false: PlayerModel の位置を固定しない   
	public int cnt; // 子カウントの格納変数
	
private float touchMoveAtan;
private float touchMoveAngle;	
	
	// アニメーションの状況によって変更
	private bool evenflag;	// 状態変更フラグ
	// オーディオ
	private Object[] audioClips;
	public string audio_path; // 読み込む Sound の保存先 (各パート毎に設定)
	// GlobalScript
	private GlobalScript_48 GloScript;
	
	
	// アニメーションのデフォルト
	private float AniTime;
	private AnimationState state;
	
	// 歩行エフェクト処理
	private int effectCount;
	public GameObject[] footEffect;
	
	private Vector3 ObjPosion;
	public GameObject[] footDummy;
	
	private string ANI_WAIT 	= "wait";
	private string ANI_WALK 	= "walk";
	private string ANI_WAIT_1	= "wait_1";
	private string ANI_WALK_1	= "walk_1";
	
	
	
	
	
	private float rotation_speed = 8f; // 回転
	private float lockAngle = 10f; // 方向ずれ
	
	
	// Use this for initialization
	
	void Start () {
		GetAudioClips();
		GloScript = transform.GetComponent<GlobalScript_48>();
		obj = GameObject.FindGameObjectWithTag ("JoyStick");
		script = obj.GetComponent<JoyStickScript>();
		
		GameObject Gui = GameObject.FindGameObjectWithTag ("GUI_base");
		BasebuttonScript GuiBtn = Gui.GetComponent<BasebuttonScript>();
		
		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
		
	}
	
	void GetAudioClips() {
		audioClips = new Object[15];
		// Update plays element 1 while waiting and element 2 while walking, so the folder needs at
		// least three assets, and those two must be AudioClips for the casts to succeed.
		audioClips = Resources.LoadAll(audio_path);
		audio.Stop();
	}
	

	
	/*********/
	// Update
	/*********/
	void Update () {
		float res_atan;
		
		GameObject Gui = GameObject.FindGameObjectWithTag ("GUI_base");
		BasebuttonScript GuiBtn = Gui.GetComponent<BasebuttonScript>();
		
		CheckMarkerScript MarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();	
		
		if( MarkerScript.IsShowing() && MarkerScript.GetFoundContentID(ContentID) ) {
			
			
			// JoySticktの入力の情報取得
			turn = transform.localEulerAngles;
			if(script.touchIn) {
				// Eases moveAngle toward the stick the shorter way round. With heading 350 and
				// stick 10, the else branch sees a gap of 340, so the heading goes to 358, then
				// 366 wraps to 6, and then the gap of 4 is under 8, so it snaps to 10. A gap of
				// exactly 180 matches neither test and leaves the heading unchanged that frame.
				if(script.MoveAngle > moveAngle) {
					if(script.MoveAngle - moveAngle < 180) {
						if (script.MoveAngle - moveAngle < rotation_speed) {
							moveAngle = script.MoveAngle;	
						}
						else {
							moveAngle += rotation_speed;	
						}
						
					}
					else if ( (script.MoveAngle - moveAngle) > 180) {
						moveAngle -= rotation_speed;
						if(moveAngle < 0) {
							moveAngle += 360;	
						}
					}
				}
				else {
					if(moveAngle - script.MoveAngle < 180) {
						if (moveAngle - script.MoveAngle < rotation_speed) {
							moveAngle = script.MoveAngle;	
						}
						else {
							moveAngle -= rotation_speed;	
						}
					}
					else if ( (moveAngle - script.MoveAngle) > 180) {
						moveAngle += rotation_speed;
						if(moveAngle > 360) {
							moveAngle -= 360;		
						}
					}	
				}
				
				// Keeps y in 0 to 360: heading 90 gives 180, and heading 300 gives -30 plus 360,
				// so 330.
				if(270-moveAngle < 0) {
					turn.y = (270 - moveAngle)+360;
				}
				else {
					turn.y = 270 - moveAngle;	
				}
				
				
				transform.localEulerAngles = turn;
				
				
				// The step is a fixed 0.033 units per Update call with no frame-time factor, taken
				// against the heading's (cos, sin) on x and z; heading 90 lowers z by 0.033.
				float rad = moveAngle*Mathf.PI/180;
				move.x = Mathf.Cos(rad);
				move.y = Mathf.Sin(rad);
				move.x = move.x*0.033f;
				move.y = move.y*0.033f;
				
				movePos = transform.localPosition;
				movePos.x = movePos.x - move.x;
				movePos.z = movePos.z - move.y;
				transform.localPosition = movePos;
				
			}
			else {
				// Only effects whose own animation has stopped are hidden, so one in progress
				// plays out; each entry needs an Animation component.
				for(int i=0; i<footEffect.Length; i++) {
					if(!footEffect[i].transform.animation.isPlaying) {
						SetRenderControl(footEffect[i], false);
					}
				}
			}
			
			// 初期値の設定
			if(script.defaultAngle) {
				// This is set after the joystick turn, so it overrides that turn for this frame.
				turn.y = 340;
				transform.localEulerAngles = turn;
			}
			
			// 入力がなければ 待機モーション
			if((GuiBtn.walk)&&(!GuiBtn.roar)&&(!GuiBtn.eat_1)) {
				// This is skipped while wait or enter already plays or initFlag is set, so the
				// looping sound starts once rather than every frame.
				if((!script.touchIn) && (!transform.animation.IsPlaying(ANI_WAIT)) && (!transform.animation.IsPlaying("enter")) && (!GloScript.initFlag)) {
					audio.Stop();
					audio.loop = true;
					audio.clip = (AudioClip)audioClips[1];
					audio.Play();
					transform.animation.CrossFade(ANI_WAIT, 0.5f);
				}
				else if((script.touchIn) && (!transform.animation.IsPlaying(ANI_WALK))) {
					state = animation[ANI_WALK];
					audio.loop = true;
					audio.clip = (AudioClip)audioClips[2];
					audio.Play();
					transform.animation.CrossFade(ANI_WALK, 0.5f);
					effectCount = 0;
				}
			}
			
			evenflag = false;
		}
		else {
			// ステップ
			for(int i=0; i<footEffect.Length; i++)         {
				SetRenderControl(footEffect[i], false);
			}
		}
	}
	
	/// <summary>
	/// Writes enabled only on those renderers of Obj and its active children whose state differs
	/// from flag.
	/// </summary>
	private void SetRenderControl(GameObject Obj, bool flag){
		Renderer[] renderers = Obj.transform.GetComponentsInChildren<Renderer>();
		foreach(Renderer renderer in renderers){
			if(renderer.enabled != flag){
				renderer.enabled = flag;
			}
		}
	}
	
	
}
