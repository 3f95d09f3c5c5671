/*
 * Drives one model from a joystick while the tracked marker for its ContentID is showing. Each
 * Update turns moveAngle toward the joystick angle by up to rotation_speed degrees, rotates the
 * model to match, and moves it a fixed distance along that heading. The GUI base button flags and
 * the global script's initFlag gate when the wait or walk animation and its looping sound begin.
 * Footprint effects are hidden once their animation has finished, and all of them are hidden while
 * the marker is not found.
 */
using UnityEngine;

public class WalkScript33 : MonoBehaviour
{
	GameObject obj;
	JoyStickScript script;
	CheckMarkerScript checkMarkerScript;
	public Vector3 turn;//回転
	Vector2 move;//移動
	Vector3 movePos;//動いた後の位置
	Vector3 natural_Rot;//componentの初期回転
    Vector3 natural_Pos;//componentの初期座標
	Vector3 Now_Pos;
    Vector3 fix_pos;
    float moveAngle;
    public bool bShowContent;
    public int ContentID;
    public bool PosFix;
    public int cnt;
    float touchMoveAtan;
    float touchMoveAngle;
    bool evenflag;
	/// <summary>
	/// Update casts element 1 (wait) and element 2 (walk) to AudioClip, so the folder at audio_path
	/// needs at least three assets in those positions.
	/// </summary>
	Object[] audioClips;//モデルのサウンド
	public string audio_path ;//サウンド名
	string ANI_WAIT="wait";
	string ANI_WALK="walk";
	string ANI_WAIT_1="wait_1";
	string ANI_WALK_1="walk_1";
	
	
	GlobalScript_33 GloScript;//グローバルスクリプト
	float AniTime;//アニメーションの再生時間
	AnimationState state;//アニメーションの状態
	float rotation_speed= 8;
	float lockAngle=10;
	int effectCount;
	public GameObject[] footEffect;
	Vector3 ObjPosion;
	
	//足跡用のダミー
	public GameObject[] footDummy;

	/**
 	* Initialize the component
 	*/
 	void Start ()
	{
		// Runs first so the audio source is stopped before the first Update; audio_path must
		// already be set.
		GetAudioClips();
		GloScript = transform.GetComponent<GlobalScript_33>();
		//フィールドセット
		obj = GameObject.FindGameObjectWithTag("JoyStick");
		script = obj.GetComponent<JoyStickScript>();
		GameObject obj1=GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript button =obj1.GetComponent<BasebuttonScript>();
		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
	}
	
	void GetAudioClips()
	{
		audioClips = new Object[15];
		audioClips =Resources.LoadAll(audio_path);
		transform.audio.Stop();
	}
	
	void Update ()
	{
		GameObject obj1 = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript button=obj1.GetComponent<BasebuttonScript>();
	
	CheckMarkerScript _checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
	
	
	if (_checkMarkerScript.IsShowing() && _checkMarkerScript.GetFoundContentID(ContentID))
	{
        turn=transform.localEulerAngles;
		    if (script.touchIn)
		    {
			    if(script.MoveAngle >moveAngle )
			    {
				    // Chooses the shorter turn. Example: moveAngle 10 and target 300 give a gap of
				    // 290, so the heading falls to 2, then to -6, which wraps to 354. It then
				    // descends by 8 toward 300.
				    if(script.MoveAngle-moveAngle<180)
				    {
					    if(script.MoveAngle -moveAngle<rotation_speed)
						    moveAngle=script.MoveAngle;
					    else{
						    moveAngle=moveAngle+rotation_speed;
					    }
				    }
				    else if(script.MoveAngle-moveAngle>180)
				    {
					    moveAngle-=rotation_speed;
					    if(moveAngle<0)moveAngle+=360;
				    }
			    }
			    else
			    {
				    if(moveAngle-script.MoveAngle<180)
				    {
					    if(moveAngle-script.MoveAngle<rotation_speed )
						     moveAngle=script.MoveAngle;
					    else
					    {
						    moveAngle-=rotation_speed;
					    }
				    }
				    else if(moveAngle-script.MoveAngle>180)
				    {
					    moveAngle+=rotation_speed;
					    if(moveAngle>360) moveAngle-=360;
				    }
			    }
			    // Maps the heading to a Y rotation within 0..360, e.g. moveAngle 300 gives -30,
			    // wrapped to 330.
			    if(270-moveAngle<0)
				    turn.y=270-moveAngle+360;
			    else
				    turn.y=270-moveAngle;
			    transform.localEulerAngles=turn;

			    //moveAngleからradian算出
			    float rad=moveAngle*3.141592f/180;
			    //出したradianからx・ｙ座標算出
			    move.x=Mathf.Cos(rad);
			    move.y=Mathf.Sin(rad);
			    //速度の調整
			    move.x*=0.018f;
			    move.y*=0.018f;
			    //移動
			    movePos=transform.localPosition;
			    movePos.x-=move.x;
			    movePos.z-=move.y;
			    transform.localPosition=movePos;
		    }
            //ここから足跡
		    else
		    {
			  
			    // While there is no touch, only effects whose animation has ended lose their
			    // renderers.
			    for( int i=0;i<footEffect.Length;i++)
			    {
				    if(!footEffect[i].transform.animation.isPlaying)
					    SetRenderControl(footEffect[i],false);
			    }
			    
		    }
            //ここまで足跡
		    
		    //デフォルト
		    if (script.defaultAngle)
		    {
			    turn.y=340;
			    transform.localEulerAngles=turn;
		    }
		
		    if(button.walk==true){
			    if(button.roar==false&&button.eat_1==false){
				    // Restarts the wait loop only when wait and enter are both stopped and
				    // initFlag is clear. All operands of the single & are evaluated.
				    if(script.touchIn==false&transform.animation.IsPlaying(ANI_WAIT)==false&transform.animation.IsPlaying("enter")==false&GloScript.initFlag==false){
					    transform.audio.Stop();
					    transform.audio.loop=true;
					    transform.audio.clip =(AudioClip)audioClips[1];
					    transform.audio.Play();
					    transform.animation.CrossFade(ANI_WAIT,0.5f);
				    }
				    else if(script.touchIn==true&transform.animation.IsPlaying(ANI_WALK)==false){
					    // Runs once per change into touching, because it is skipped while walk is
					    // still playing.
					    state=animation[ANI_WALK];
					    transform.audio.loop=true;
					    transform.audio.clip =(AudioClip)audioClips[2];
					    transform.audio.Play();
					    transform.animation.CrossFade(ANI_WALK,0.5f);
					    //足跡
					    effectCount=0;
					    //足跡
				    }
			    }
		    }
		
		    evenflag=false;
		
		
		
		
	}
	else
	{
		
		// With the marker lost, every footprint effect is hidden regardless of its animation.
		for( int i=0;i<footEffect.Length;i++)
			{
				SetRenderControl(footEffect[i],false);
			}
		
	}
		
	}
	
	void SetRenderControl(GameObject Obj,bool flag)
 	{
		Renderer[] ren=Obj.transform.GetComponentsInChildren<Renderer>();
		foreach(Renderer result in ren)
		{
			if(result.enabled!=flag)
				result.enabled=flag;
		}
	}

}
