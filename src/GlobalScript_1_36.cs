/*
 * Toggles a model on and off depending on whether targetNum equals 36. Start calls ValueInit once
 * to read targetNum, hide the model, loop and stop the wait clip, and load the sound assets.
 * Update then runs every frame. On a match it keeps the parent's looping background audio, the
 * wait animation and this object's looping sound going. Otherwise it disables the model and stops
 * its own animation and audio.
 */
using UnityEngine;
using Vuforia;

public class GlobalScript_1_36 : MonoBehaviour {
	private enum PlayIndexPart {
		PLAY_INDEX_WAIT = 0,
	};
	public int PlayIndex;
	public int SubPlayIndex;
	public bool PlayStart;
	
	//音声用生成先
	private Object[] audioClips;
	
	public int ContentID;
	
	//音声ファイルが格納されているフォルダの名前
	public string audio_path;
	
	//アニメーションステート格納用
	private AnimationState state;
	
	public int targetNum;


	//アニメーション名定数
	private readonly string ANI_WAIT = "wait";
	private readonly string ANI_WAIT_1 = "wait";
	
	
	//----------------------------------------
	// Use this for initialization
	//----------------------------------------
	void Start () {
		ValueInit();
	}
	
	//----------------------------------------
	// 変数初期化
	//----------------------------------------
	void ValueInit () 
	{	
		// PlayerPrefs.GetInt gives 0 for a missing key, which does not match 36, so the model
		// starts hidden.
		targetNum = PlayerPrefs.GetInt("TargetNum");
		
		//レンダラー制御
		SetRenderControl(false);
		
		PlayIndex = 0;
		PlayStart = false;
		
		//アニメーションモード設定
		SetAnimationPlayMode();

		//SEのロード(同時にループ再生をしているのでSEは配列に格納)
		GetAudioClips();
		
		//アニメーションステートを取得
		state = animation[ANI_WAIT];
	}
	
	//----------------------------------------
	// アニメーションプレイモード設定
	//----------------------------------------
	void SetAnimationPlayMode()
	{
		transform.animation[ANI_WAIT].wrapMode = WrapMode.Loop;

		//起動時に停止させておく
		transform.animation.Stop();
	}
	
	//-----------------------------------------
	//SE登録
	//-----------------------------------------	
	void GetAudioClips( )
	{
		audioClips = new Object[10];	
		// This assignment replaces the ten-element array. Update needs element 1 to be an
		// AudioClip, so the folder must supply at least two assets.
		audioClips = Resources.LoadAll(audio_path);
		transform.audio.Stop();
		
		transform.parent.audio.loop = true;
		transform.parent.audio.Stop();		
	}
	
	//----------------------------------------
	// Update is called once per frame
	//----------------------------------------
	void Update () 
	{	
		if( targetNum == 36 )
		{
			//リソースからシーン丸ごとのＢＧＭをループ再生させる	
			if( ! transform.parent.audio.isPlaying )
			{
				transform.parent.audio.Play();
			}
			
			SetRenderControl(true);
			switch ( PlayIndex )
			{
				case (int)PlayIndexPart.PLAY_INDEX_WAIT:
					if ( PlayStart == false ) 
					{
						PlayStart = true;
	
						//再生アニメーション変更
						state = animation[ANI_WAIT_1];
						transform.animation.Play(ANI_WAIT_1);
					}
				
					//SEが鳴っていなくてアニメーションが再生されていたら
					if ( !transform.audio.isPlaying 
						&& transform.animation.IsPlaying(ANI_WAIT_1) )
					{
						// Since loop is on, the source keeps playing after this runs, and the
						// isPlaying check prevents a restart.
						transform.audio.loop = true;
						transform.audio.clip = (AudioClip)audioClips[1];
						transform.audio.Play();
					}
				
					break;
			}
		}
		//////////////////
		//見つかってない
		//////////////////
		else
		{
			// The parent's audio is not stopped in this branch, so background audio started
			// earlier continues while the model is hidden.
			SetRenderControl(false);
			
			//リセット
			PlayIndex = 0;
			SubPlayIndex = 0;
			PlayStart = false;
			
			//アニメーション停止
			transform.animation.Stop();
			//音声停止
			transform.audio.Stop();  			
		}
	}
	
	//-------------------------------------------------
	//レンダラー制御
	//-------------------------------------------------
	void SetRenderControl(bool flag)
	{
    	//レンダラー(メッシュ)を切り替える
    	Renderer[] modelR = transform.GetComponentsInChildren<Renderer>();	
    	foreach (Renderer r in modelR)
    	{
			r.enabled = flag;
    	}
		
		//コライダーを切り替える
		Collider[] Bcollider = GetComponentsInChildren< Collider >();
		foreach ( Collider b in Bcollider )
		{
			b.enabled = flag;
		}	
	}	
}
