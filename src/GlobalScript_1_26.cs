/*
 * Shows and animates this object's hierarchy only while targetNum equals 26. Start reads
 * targetNum, hides the hierarchy's renderers and colliders, sets "wait" to loop and loads clips
 * from Resources at audio_path. On a match, Update keeps the parent's audio looping, starts "wait"
 * once and loops a clip on this object. Otherwise it hides everything and resets the flags.
 */
using UnityEngine;

public class GlobalScript_1_26: MonoBehaviour
{
	
	//再生モードパーツ
	private enum PlayIndexPart{
		PLAY_INDEX_WAIT = 0,					//待機モード
	};
	
	public int	PlayIndex;		//再生モード
	public int	SubPlayIndex;	//再生モード
	public bool	PlayStart;
	//audio
	private Object[] audioClips;
	public int ContentID;
	public string audio_path;
	private AnimationState state;
	//TagetNumber
	public int targetNum;
	
	
	//アニメ名称
	private readonly string ANI_WAIT	= "wait";	//待機
	private readonly string ANI_WAIT_1	= "wait"; //待機;
	
	
	//初期化
	void Start() 
	{
		ValueInit();
	}
	
	//内部変数初期化
	void ValueInit()
	{
		// GetInt yields 0 for a missing key, which matches no target. The key is read only here,
		// at Start.
		targetNum = PlayerPrefs.GetInt("TargetNum");
		//描画制御
		SetRenderControl(false);
		//フラグ
		PlayIndex = 0;
		PlayStart = false;
		//再生モード設定
		SetAnimationPlayMode();
		//AudioClip
		GetAudioClips();
		//アニメーションの判定
		state = animation[ANI_WAIT];
	}
	
	//アニメーションの再生モード設定
	void SetAnimationPlayMode()
	{ 
		//アニメーションのwrapModeをループに設定。再生時に同じアニメを再度再生をせずにすむ
		transform.animation[ANI_WAIT].wrapMode = WrapMode.Loop;
		//アニメーション停止
		transform.animation.Stop();
	}
	
	//AudioClip取得
	void  GetAudioClips () {
		audioClips = new Object[10];
		audioClips = Resources.LoadAll(audio_path);
		//AudioClip停止
		transform.audio.Stop();
		transform.parent.audio.loop = true;
		transform.parent.audio.Stop();
	}
	
	
	//動作開始後の描画処理
	void Update() 
	{	
		if(targetNum == 26){
			if (!transform.parent.audio.isPlaying)
			{
				transform.parent.audio.Play();
			}
			SetRenderControl(true);
			//状態モードで処理を分岐
			switch(PlayIndex){
				case (int)PlayIndexPart.PLAY_INDEX_WAIT:
					if(!PlayStart){
						// The else branch clears PlayStart, so Play runs once per stretch of
						// matching frames.
						PlayStart = true;
						//待機モード
						//該当アニメを再生
						state = animation[ANI_WAIT_1];
						transform.animation.Play(ANI_WAIT_1);
					}
					if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT_1)){
						transform.audio.loop = true;
						// Needs at least two loaded objects, the second an AudioClip, or the index
						// or the cast throws.
						transform.audio.clip = (AudioClip)audioClips[1];
						transform.audio.Play();
					}
					break;
			}
		}else{
			SetRenderControl(false);
			//フラグのリセット
			PlayIndex		= 0;
			SubPlayIndex	= 0;
			PlayStart		= false;
			transform.animation.Stop();
			transform.audio.Stop();
		}
	}
	
	//アニメ描画の制御
	void SetRenderControl(bool flag) 
	{
		// Runs on every frame, so the enabled state is reapplied each time. The search includes
		// this object itself.
		Renderer []baseRendererComponents = transform.GetComponentsInChildren<Renderer>();
		foreach (Renderer rc in baseRendererComponents) {
			rc.enabled = flag;
		}
		Collider []baseColliderComponents = GetComponentsInChildren<Collider>();
		foreach (Collider rc in baseColliderComponents) {
			rc.enabled = flag;
		}
	}
}
