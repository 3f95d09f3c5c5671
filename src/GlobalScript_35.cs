/*
 * Plays one tracked model's intro, looping wait and roar animations and sounds while the shared
 * CheckMarkerScript shows this ContentID. Unlike GlobalScript_33, there is no enter state. The
 * intro is played by StartEnterAni or by the wait case's start block, each of which queues wait
 * after enter. Update finds the tagged scripts every frame, CheckMenuState maps button or replay
 * flags to PlayIndex, and the switch plays the chosen state. Losing the content stops everything
 * and clears PlayStart, so the next sighting replays the intro.
 */
using UnityEngine;

public class GlobalScript_35 : MonoBehaviour {
	
	/// <summary>
	/// WAIT is first here, so it is 0, and both the initial PlayIndex and the reset in Update
	/// select it.
	/// </summary>
	private enum PlayIndexPart{
		PLAY_INDEX_WAIT,
		PLAY_INDEX_WALK,
		PLAY_INDEX_ROAR,
		PLAY_INDEX_EAT_MEAT
	}
	
	private CheckMarkerScript checkMarkerScript;
	
	public  int PlayIndex;
	public  bool PlayStart;
	
	private GameObject JoyObj;
	private JoyStickScript JoyScript;
	
	/// <summary>
	/// Not read or written in this class.
	/// </summary>
	bool bShowContent;
	
	/// <summary>
	/// Loaded by Resources.LoadAll from audio_path. Indices 0, 1 and 3 are played, so at least four
	/// objects must load.
	/// </summary>
	Object[] audioClips;
	public int ContentID;
	
	public string audio_path;
	
	
	
	private readonly string ANI_ENTER = "enter";
	private readonly string ANI_WAIT = "wait";
	private readonly string ANI_WALK = "walk";
	private readonly string ANI_ROAR = "roar";
	
	AnimationState state;
	
	/// <summary>
	/// Cleared the first time the wait case starts.
	/// </summary>
	public bool initFlag = true;
	bool bFoundMarker;
	bool sound_onClick;
	
	void Start () 
	{
		ValueInit();
	}
	
	/// <summary>
	/// Must complete before Update, because audioClips and JoyScript are dereferenced there.
	/// </summary>
	void ValueInit()
	{
		JoyObj = GameObject.FindGameObjectWithTag("JoyStick");
		JoyScript = JoyObj.GetComponent<JoyStickScript>();
		
		PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
		PlayStart = false;
		
		SetAnimationPlayMode();
		GetAudioClips();
		
		state = animation[ ANI_WAIT ];
	}
	
	void SetAnimationPlayMode()
	{
		transform.animation[ ANI_ENTER].wrapMode = WrapMode.Once;
		// Wait loops in this class, so no idle restart is needed after it has started.
		transform.animation[ ANI_WAIT ].wrapMode = WrapMode.Loop;
		transform.animation[ ANI_WALK ].wrapMode = WrapMode.Loop;
		transform.animation[ ANI_ROAR ].wrapMode = WrapMode.Once;
		transform.animation.Stop();
	}
	
	void GetAudioClips()
	{
		audioClips = new UnityEngine.Object[5];
		
		audioClips = Resources.LoadAll(audio_path);
		transform.audio.Stop();
	}
	
	void Update () 
	{
		// The tagged objects must exist every frame, because they are looked up each time.
		GameObject buttons = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript basebuttonScript = buttons.GetComponent<BasebuttonScript>();
		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();
		
		// Does not test GetFoundContentID, so the first frame the tracker shows anything starts
		// the intro and latches bStart for this ContentID.
		if(checkMarkerScript.IsShowing()  && !checkMarkerScript.bStart[ContentID-1])
		{
			basebuttonScript.walk = true;
			// If this content is also found this frame, the wait case repeats these calls because
			// PlayStart is still false.
			StartEnterAni();
			checkMarkerScript.bStart[ContentID-1] = true;
		}
		
		if( checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID) )
		{
			if(!sound_onClick)
			{
				transform.parent.audio.loop = true;
				transform.parent.audio.Play();
				sound_onClick = true;
			}
			
			// Skipped when the tracker's last ContentID is already this one, so a re-find keeps
			// the pose.
			if(!bFoundMarker && checkMarkerScript.preScriptNum != ContentID)
			{
				transform.localEulerAngles = new Vector3(0,0,0);
				transform.localPosition = new Vector3(0,0,0);
				bFoundMarker = true;
				checkMarkerScript.preScriptNum = ContentID;
				
			}
			
			// Runs first, so a button press changes PlayIndex and clears PlayStart before the
			// switch.
			CheckMenuState();
			
			switch (PlayIndex)
			{
			case (int)PlayIndexPart.PLAY_INDEX_WAIT:
				
				if(!PlayStart)
				{
					PlayStart = true;
					initFlag = false;
					
					state = animation[ ANI_WAIT ];
					
					transform.audio.loop = false;
					transform.audio.clip = ((AudioClip)audioClips[0]);
					transform.audio.Play();
						
					transform.animation.Play(ANI_ENTER);
					// CompleteOthers holds wait until enter has finished, then fades it in over
					// one second.
					transform.animation.CrossFadeQueued(ANI_WAIT, 1, QueueMode.CompleteOthers);
				}
				
				// Once the intro sound ends and wait is playing, clip 1 is started looping.
				if( !transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT) )
				{
					transform.audio.loop = true;
					transform.audio.clip = ((AudioClip)audioClips[1]);
					transform.audio.Play();	
				}
				
				break;
				
				
				
			case (int)PlayIndexPart.PLAY_INDEX_ROAR:
				// After the roar sound ends, the index returns to wait with clip 1 non-looping.
				// PlayStart stays true, so the wait case skips the intro, and its check above
				// relaunches clip 1 looping once this play ends.
				if(PlayStart && !transform.audio.isPlaying)
				{
					transform.audio.Stop();
					PlayIndex=(int)PlayIndexPart.PLAY_INDEX_WAIT;
					state = animation[ ANI_WAIT ];
					
					transform.audio.loop = false;
					transform.audio.clip = ((AudioClip)audioClips[1]);
					transform.audio.Play();
				}
				else
				{
					if(!PlayStart)
					{
						animation.CrossFade(ANI_ROAR,1.0f);
						// Queued wait starts only after roar completes.
						animation.CrossFadeQueued(ANI_WAIT,1.0f,QueueMode.CompleteOthers);
						PlayStart = true;
					}
					if( !transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ROAR) )
					{
						transform.audio.loop = false;
						transform.audio.clip = ((AudioClip)audioClips[3]);
						transform.audio.Play();
					}
					if(PlayStart && !transform.animation.IsPlaying(ANI_ROAR))
					{
						// Clears roar so the next press maps to walk.
						basebuttonScript.roar = false;
					}
				}
				break;
			default:
				break;
			}
		}
		else
		{
 			// 0 is PLAY_INDEX_WAIT in this enum; PlayStart is cleared so wait starts again.
 			PlayIndex=0;
			PlayStart = false;
			bFoundMarker =false;
			transform.animation.Stop();
 	 	 	transform.audio.Stop();
			transform.parent.audio.Stop();
			sound_onClick = false;
		}
	}
	
	
	
	/// <summary>
	/// Consumes the one-shot flags. A button press wins over replay when both are set in the same
	/// frame.
	/// </summary>
	void CheckMenuState()
	{
		GameObject buttons = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript basebuttonScript = buttons.GetComponent<BasebuttonScript>();
		
		GameObject event_1_2 = GameObject.FindGameObjectWithTag("GUI_event");
		Help_ExitScript Help_ExitScript = event_1_2.GetComponent<Help_ExitScript>();
		
		int temPlayIndex;
		temPlayIndex = PlayIndex;
		
		if(basebuttonScript.onclick)
		{
			// With walk false, the index is kept and the press is only consumed.
			if(basebuttonScript.walk)
			{
				if(basebuttonScript.eat_1)
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT;
				}
				else if(basebuttonScript.roar)
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_ROAR;
				}
				else
				{	
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WALK;
				}
			}
			// PlayStart and the audio are reset only on a real index change.
			if(temPlayIndex != PlayIndex)
			{
				PlayStart = false;
				transform.audio.Stop();
			}
			basebuttonScript.onclick = false;
		}
		else if(Help_ExitScript.replay_onclick)
		{
			transform.audio.Stop();
			transform.animation.Stop();
			transform.localEulerAngles = new Vector3(0,0,0);
			transform.localPosition = new Vector3(0,0,0);
			
			transform.animation.Play(ANI_ENTER);
			transform.audio.loop = false;
			transform.audio.clip = ((AudioClip)audioClips[0]);
			transform.audio.Play();
			
			// Uses Unity's default fade length and queue mode, so wait follows enter once enter
			// completes.
			transform.animation.CrossFadeQueued(ANI_WAIT);
			
			
			// PlayStart is left unchanged. If it is true, the wait case does not replay the intro
			// that was just started here.
			PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
			
			
			// Leaves the buttons walk-enabled with no pending action.
			basebuttonScript.onclick = false;
			basebuttonScript.walk = true;
			basebuttonScript.roar = false;
			basebuttonScript.eat_1 = false;
			basebuttonScript.walk_onClick = false;
			Help_ExitScript.replay_onclick = false;
			
			JoyScript.defaultAngle = true;
			checkMarkerScript.bShowContent = false;
			
		}
	}
	
	
	/// <summary>
	/// Plays clip 0 non-looping with the enter animation and queues wait to fade in over one second
	/// after enter. PlayStart is not set here.
	/// </summary>
	void StartEnterAni()
	{
		transform.audio.loop = false;
		transform.audio.clip = ((AudioClip)audioClips[0]);
		transform.audio.Play();	
		
		transform.animation.Play(ANI_ENTER);
		animation.CrossFadeQueued(ANI_WAIT, 1, QueueMode.CompleteOthers);
		
	}
}
