/*
 * Runs one tracked model's animations and sounds from the tracker state and GUI button flags.
 * Start sets wrap modes and loads the clips. Each Update finds the button and tracker scripts by
 * tag, calls CheckMenuState to turn clicks or a replay request into PlayIndex and PlayStart, and
 * then runs the matching case. PlayStart guards each sequence so it starts on one frame only.
 * Losing the marker stops model and parent audio and resets the flags for the next detection.
 */
using UnityEngine;

public class GlobalScript_43 : MonoBehaviour 
{
	CheckMarkerScript		checkMarkerScript;
	public  int				PlayIndex;					// 動畫暫存
	public  bool			PlayStart;					// 動畫開始
	private GameObject		JoyObj;						// 遙控球物件
	private JoyStickScript	JoyScript;					// 遙控球腳本
	private bool			bShowContent = false;		// 是否有追蹤到MarkerID
	/// <summary>
	/// Indexed by position: clip 0 goes with enter, clip 1 loops during wait and clip 3 plays with
	/// the roar.
	/// </summary>
	private UnityEngine.Object[]	audioClips = null;			// 音檔存放

	public  int 			ContentID = 0;				// 對應的MarkerID
	public  string 			audio_path;					// 音檔位置
	private AnimationState 	state;						// 動畫state
	private bool			bFoundMarker = false;		// 當有抓到MarkerID會執行以利移動到正確位置

	private bool			sound_onClick;				// 第二隻以後關閉背景音樂的bool

	// 動畫名稱
	private readonly string	ANI_ENTER	= "enter";
	private readonly string	ANI_WAIT	= "wait";
	private readonly string	ANI_WALK	= "walk";
	private readonly string	ANI_ROAR	= "eat";

	public 	bool			initFlag	= true;			// 第一次進來的動畫

// PLAY_INDEX_WAIT 		待機動作
// PLAY_INDEX_WALK 		走路
// PLAY_INDEX_ROAR 		叫聲
// PLAY_INDEX_EAT_MEAT 	吃肉
	enum PlayIndexPart
	{
		PLAY_INDEX_WAIT       = 0,
		PLAY_INDEX_WALK       = 1,
		PLAY_INDEX_ROAR       = 2,
		PLAY_INDEX_EAT_MEAT   = 3
	}
//-----------------------------------------------------------------------------
	void Start () 
	{
		ValueInit();
	}

	//**************
	//設定初始值
	//**************/
	private void ValueInit()
	{
		JoyObj 		= GameObject.FindGameObjectWithTag("JoyStick");
		JoyScript	= JoyObj.GetComponent<JoyStickScript>();
		PlayIndex 	= (int)PlayIndexPart.PLAY_INDEX_WAIT;
		PlayStart	= false;
		SetAnimationPlayMode();
		GetAudioClips();
		state = animation[ANI_WAIT];
	}

	/**********************************
	 * 方法名稱: 	SetAnimationPlayMode
	 * 功能概述：		設定動畫播放模式
	 * 輸出值：		N/A
	 **********************************/
	private void SetAnimationPlayMode()
	{
		animation[ANI_ENTER].wrapMode = WrapMode.Once;
		animation[ANI_WAIT ].wrapMode = WrapMode.Loop;
		animation[ANI_WALK ].wrapMode = WrapMode.Loop;
		animation[ANI_ROAR ].wrapMode = WrapMode.Once;
		animation.Stop();
	}

	/**********************************
	 * 方法名稱: 	GetAudioClips
	 * 功能概述：		取得要播放的音檔
	 * 輸出值：		N/A
	 **********************************/
	private void GetAudioClips()
	{
		audioClips = new UnityEngine.Object[5];
		// Every asset under audio_path is loaded, and the casts in Update expect the entries they
		// use to be AudioClips.
		audioClips = Resources.LoadAll(audio_path);
		audio.Stop ();
	}

	/***************
	 * 方法名稱:		Update
	 * 功能概述：		若抓到Trigger時做的動作，
	 * 				若不是Case指令會跳到else時先停止音樂及動畫
	 *****************/
	void Update ()
	{
		GameObject 	GUIbase 		= GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript 	bounttonScript 	= GUIbase.GetComponent<BasebuttonScript>();
		checkMarkerScript = GameObject.FindGameObjectWithTag ("TrackerCheck").GetComponent<CheckMarkerScript> ();

		// Because the bStart entry is set right after, this block runs once per ContentID while it
		// stays true; ContentID 2 uses bStart[1].
		if (checkMarkerScript.IsShowing () && !checkMarkerScript.bStart [ContentID - 1]) {
						bounttonScript.walk = true;
						StartEnterAni ();
						checkMarkerScript.bStart [ContentID - 1] = true;
				}

		if (checkMarkerScript.IsShowing () && checkMarkerScript.GetFoundContentID (ContentID)) 
		{
			// 第二隻以後時要關掉背景音樂
			if(sound_onClick == false) 
			{
				transform.parent.audio.loop = true;
				transform.parent.audio.Play ();
				sound_onClick = true;
			}

			// 修正Trigger開始追蹤時模型的位置
			if (bFoundMarker == false && checkMarkerScript.preScriptNum != ContentID) {
				transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
				transform.localPosition = new Vector3 (0f, 0f, 0f);
				bFoundMarker = true;
				checkMarkerScript.preScriptNum = ContentID;
			}

			// 檢查按鈕的狀態
			CheckMenuState ();

			switch (PlayIndex) {

			// 待機動作
			case (int)PlayIndexPart.PLAY_INDEX_WAIT:

				//----開啟Trigger時會執行的待機動作-----
				if (PlayStart == false) 
				{
					PlayStart = true;
					initFlag  = false;
					state = animation [ANI_WAIT];
					audio.loop = false;
					audio.clip = (AudioClip)audioClips [0];
					audio.Play ();
					animation.Play (ANI_ENTER);
					animation.CrossFadeQueued (ANI_WAIT, 1.0f, QueueMode.CompleteOthers);
				}

				// Clip 1 starts looping only after clip 0 has ended and the queued wait has taken
				// over; as it loops, isPlaying stays true and it is not restarted.
				if (audio.isPlaying == false && animation.IsPlaying (ANI_WAIT)) 
				{
					audio.loop = true;
					audio.clip = (AudioClip)audioClips [1];
					audio.Play ();
				}
				break;

			// 按下咆嘯按輟時
			case (int)PlayIndexPart.PLAY_INDEX_ROAR:
				// The roar runs over several frames: the first plays clip 3 and sets PlayStart;
				// the frames in between see clip 3 playing and do nothing; when it ends this
				// branch returns to WAIT, plays clip 1 once and clears roar.
				if (PlayStart == true && audio.isPlaying == false) 
				{
					audio.Stop ();
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;

					//動畫換成待機
					state = animation [ANI_WAIT];
					audio.loop = false;
					audio.clip = (AudioClip)audioClips [1];
					audio.Play ();
					bounttonScript.roar = false;
				}
				else 
				{
					if (PlayStart == false) 
					{
						animation.CrossFade (ANI_ROAR, 1f);
						audio.loop = false;
						audio.clip = (AudioClip)audioClips [3];
						audio.Play ();
						animation.CrossFadeQueued (ANI_WAIT, 1.0f, QueueMode.CompleteOthers,PlayMode.StopSameLayer);
						PlayStart = true;
					}
					break;
				}
				break;
			default:
				break;
			}
		} 
		else 
		{
			// 沒有抓到Marker時，將模型設為待機而不是執行動作
			PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
			// With these cleared, the next detection restarts the parent audio, resets the pose
			// and replays the enter sequence.
			PlayStart = false;
			bFoundMarker = false;
			transform.animation.Stop();
			transform.audio.Stop ();
			transform.parent.audio.Stop();
			sound_onClick = false;
			
		}
	}

	/**********************************
	 * 方法名稱: 	CheckMenuState
	 * 功能概述：		按下GUI按鈕時會根據暫存變數比較有無改變
	 * 				若有改變立刻停止音效並重新開始動作
	 * 輸出值：		N/A
	 **********************************/
	private void CheckMenuState()
	{
		GameObject 			GUIbase 		= GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript 	bounttonScript 	= GUIbase.GetComponent<BasebuttonScript>();

		GameObject 			GUIevent 		= GameObject.FindGameObjectWithTag("GUI_event");
		Help_ExitScript 	HelpExitScript 	= GUIevent.GetComponent<Help_ExitScript>();


		// 暫存變數
		int PlayTemp = PlayIndex;

		if (bounttonScript.onclick) 
		{
			if(bounttonScript.walk)
			{
				// eat_1 is checked before roar and roar before walk; when walk is false PlayIndex
				// is left as it was.
				if(bounttonScript.eat_1)
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT;
				}
				else if(bounttonScript.roar)
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_ROAR;
				}
				else
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WALK;
				}
			}

			// A new index clears PlayStart and stops the sound so Update starts the new sequence;
			// the same index leaves both as they are.
			if(PlayTemp != PlayIndex)
			{
				PlayStart = false;
				transform.audio.Stop();
			}

			bounttonScript.onclick = false;
		} 
		else if (HelpExitScript.replay_onclick)
		{
			// PlayIndex goes to WAIT but PlayStart is not cleared, so when it is already true, the
			// WAIT case does not repeat enter and only loops clip 1 after clip 0 ends.
			transform.audio.Stop();
			transform.animation.Stop();
			transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
			transform.localPosition = new Vector3 (0f, 0f, 0f);
			transform.animation.Play(ANI_ENTER);
			audio.loop = false;
			audio.clip= (AudioClip)audioClips[0];
			audio.Play();
			transform.animation.CrossFadeQueued (ANI_WAIT);
			PlayIndex 	= 0;

			bounttonScript.onclick 		= false;
			bounttonScript.walk			= true;
			bounttonScript.roar 		= false;
			bounttonScript.eat_1 		= false;
			bounttonScript.walk_onClick = false;

			HelpExitScript.replay_onclick = false;

			JoyScript.defaultAngle = true;
			checkMarkerScript.bShowContent = false;
		}
	}
	/// <summary>
	/// Also run on first detection; PlayStart is not changed here.
	/// </summary>
	void StartEnterAni()
	{
		transform.audio.loop = false;
		transform.audio.clip= (AudioClip)audioClips[0];
		transform.audio.Play();
		transform.animation.Play(ANI_ENTER);
		animation.CrossFadeQueued (ANI_WAIT, 1.0f, QueueMode.CompleteOthers);
	}
}
