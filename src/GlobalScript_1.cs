/*
 * Drives one animated object through a per-frame state machine while the tracker reports this
 * content's marker. It plays an enter clip and animation that settle into a looping wait, and it
 * switches to roar or eat when the base GUI reports a click with those flags set. Each frame,
 * Update looks up the GUI_base and TrackerCheck objects by tag and lets CheckMenuState turn click
 * and replay flags into a new PlayIndex. It then runs the case for that index. Clearing PlayStart
 * makes the current case start its animation and clip again on its next pass, and losing the
 * marker stops everything and falls back to wait.
 */
using UnityEngine;

public class GlobalScript_1 : MonoBehaviour
{
	// global import
	private CheckMarkerScript checkMarkerScript;

	/// <summary>
	/// These values are used as plain ints in PlayIndex: wait is 0, walk 1, roar 2 and eat 3. The
	/// marker-lost branch writes 0 directly, so wait must stay first.
	/// </summary>
	enum PlayIndexPart
	{
		PLAY_INDEX_WAIT,
		PLAY_INDEX_WALK,
		PLAY_INDEX_ROAR,
		PLAY_INDEX_EAT_MEAT,
	}

	// variable
	public int PlayIndex;
	/// <summary>
	/// False means the case for PlayIndex has not yet started its animation and clip. Each case
	/// sets it true on its first pass, and a change of index or a lost marker clears it.
	/// </summary>
	public bool PlayStart;

	// object
	GameObject JoyObj;
	JoyStickScript JoyScript;
	
	
	bool bShowContent;
	/// <summary>
	/// Entries 0 (enter), 1 (wait), 3 (roar) and 4 (eat) are read and cast to AudioClip. The loaded
	/// array therefore needs at least five entries, and every used entry must be an AudioClip.
	/// </summary>
	private Object[] audioClips;
	
	/// <summary>
	/// This value is one-based, because it indexes checkMarkerScript.bStart at ContentID-1:
	/// ContentID 1 uses bStart[0], and 0 would index out of range.
	/// </summary>
	public int ContentID;
	
	/// <summary>
	/// This Resources path is read only once, in Start.
	/// </summary>
	public string audio_path;

	private readonly string ANI_ENTER = "enter";
	private readonly string ANI_WAIT  = "wait";
	private readonly string ANI_WALK = "walk";
	private readonly string ANI_ROAR  = "roar";
	private readonly string ANI_EAT_MEAT = "eat";

	AnimationState state;
	
	public bool initFlag = true;
	/// <summary>
	/// Set on the first found frame, so the pose reset in Update runs at most once per sighting.
	/// </summary>
	private bool bFoundMarker;
	
	/// <summary>
	/// Keeps the parent's looping audio from being restarted every frame while the marker stays
	/// found.
	/// </summary>
	bool sound_onClick;


	// Use this for initialization
	void Start ()
	{
		ValueInit();
	}
	


	// Private function
	private void ValueInit()
	{
		// An object tagged JoyStick must exist at Start. Its script is kept so the replay branch
		// can reset its angle.
		JoyObj = GameObject.FindGameObjectWithTag("JoyStick");
		JoyScript = JoyObj.GetComponent<JoyStickScript>();


		PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
		PlayStart = false;
		SetAnimationPlayMode();
		GetAudioClips();
		
		state = animation[ANI_WAIT];
	}
	
	private void SetAnimationPlayMode()
	{

		// Enter, roar and eat play once so the queued wait can follow them, while wait and walk
		// loop until they are replaced.
		transform.animation[ANI_ENTER].wrapMode = WrapMode.Once;
		transform.animation[ANI_WAIT].wrapMode = WrapMode.Loop;
		transform.animation[ANI_WALK].wrapMode = WrapMode.Loop;
		transform.animation[ANI_ROAR].wrapMode = WrapMode.Once;
		transform.animation[ANI_EAT_MEAT].wrapMode = WrapMode.Once;
		
		transform.animation.Stop();
	}
	
	private void GetAudioClips()
	{
		this.audioClips = new Object[5];
		this.audioClips = Resources.LoadAll(audio_path);


		transform.audio.Stop();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// These tag lookups run every frame, so both tagged objects must exist whenever this
		// component updates.
		GameObject GUI_BASE = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript GUI_BASE_SCRIPT = GUI_BASE.GetComponent<BasebuttonScript>();

		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();


		// The flag is set right after, so this block runs only while bStart[ContentID-1] is false.
		if(checkMarkerScript.IsShowing() && !(checkMarkerScript.bStart[ContentID-1]))
		{
			GUI_BASE_SCRIPT.walk = true;

			StartEnterAni();
			checkMarkerScript.bStart[ContentID-1] = true;
		}



		// Both conditions are needed: the marker must be showing and this ContentID must be
		// reported as found. Otherwise, the else branch stops everything.
		if(checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID))
		{

			if(!sound_onClick)
			{
				this.transform.parent.transform.audio.loop = true;
				this.transform.parent.transform.audio.Play();

				sound_onClick = true;
			}


			

			// The local pose is reset only when a different content was last shown, so returning
			// to the same content keeps its pose.
			if(!bFoundMarker && checkMarkerScript.preScriptNum != ContentID)
			{
				// 첫 등장 시  노드의 위치와 회전값을 이전 컨텐츠와 맞춰줌
				transform.localEulerAngles = new Vector3(0f, 0f, 0f);
				transform.localPosition = new Vector3(0f, 0f, 0f);

				bFoundMarker = true;
				checkMarkerScript.preScriptNum = ContentID;
			}


			// This runs before the switch so that a click or replay read this frame takes effect
			// in the same frame.
			CheckMenuState();


			switch(PlayIndex)
			{
			case (int)PlayIndexPart.PLAY_INDEX_WAIT:

				// On the first pass, the enter clip (entry 0) and the enter animation start, with
				// wait queued to crossfade in once enter completes.
				if(!PlayStart)
				{
					PlayStart  = true;
					initFlag = false;

					state = animation[ANI_WAIT];
					transform.audio.loop = false;
					transform.audio.clip = (AudioClip)this.audioClips[0];
					transform.audio.Play();
					transform.animation.Play(ANI_ENTER);
					transform.animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers);

				}

				// Once the one-shot enter clip ends and the wait animation is playing, entry 1
				// loops for as long as wait lasts.
				if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT))
				{
					transform.audio.loop = true;
					transform.audio.clip = (AudioClip)this.audioClips[1];
					transform.audio.Play();
				}

				break;

			case (int)PlayIndexPart.PLAY_INDEX_ROAR:
				// The return to wait is timed by the roar sound, not the animation. PlayStart
				// stays true, so the wait case skips the enter sequence and loops entry 1 only
				// after this non-looping play of it ends.
				if(PlayStart && !transform.audio.isPlaying)
				{
					transform.audio.Stop();

					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;

					state = animation[ANI_WAIT];
					transform.audio.loop = false;
					transform.audio.clip = (AudioClip)this.audioClips[1];
					transform.audio.Play();

				}

				else
				{
					if(!PlayStart )
					{
						animation.CrossFade(ANI_ROAR, 1.0f);
						animation.CrossFadeQueued(ANI_WAIT,1.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);

						PlayStart = true;
					}

					// Entry 3 must start on the same frame as the crossfade. If roar is not
					// reported as playing yet, the next frame finds PlayStart set with a silent
					// source and goes straight back to wait.
					if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ROAR))
					{
						transform.audio.loop = false;
						transform.audio.clip = (AudioClip)this.audioClips[3];
						transform.audio.Play();
					}

					// The roar flag is cleared once its animation ends; otherwise the next click
					// would pick roar again, because of the priority in CheckMenuState.
					if(PlayStart && !transform.animation.IsPlaying(ANI_ROAR))
					{
						GUI_BASE_SCRIPT.roar = false;
					}
					break;
				}
				
				break;
				

			// This case mirrors the roar case, using entry 4 and the eat_1 flag.
			case (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT:
				if(PlayStart && !transform.audio.isPlaying)
				{
					transform.audio.Stop();

					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;

					state = animation[ANI_WAIT];
					transform.audio.loop = false;
					transform.audio.clip = (AudioClip)this.audioClips[1];
					transform.audio.Play();

				}
				
				else
				{
					if(!PlayStart )
					{
						animation.CrossFade(ANI_EAT_MEAT, 1.0f);
						animation.CrossFadeQueued(ANI_WAIT,1.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
						
						PlayStart = true;
					}
					
					if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_EAT_MEAT))
					{
						transform.audio.loop = false;
						transform.audio.clip = (AudioClip)this.audioClips[4];
						transform.audio.Play();
					}
					
					if(PlayStart && !transform.animation.IsPlaying(ANI_EAT_MEAT))
					{
						GUI_BASE_SCRIPT.eat_1 = false;
					}
					break;
				}
				
				break;


			// PLAY_INDEX_WALK has no case, so selecting it starts nothing here, and the audio
			// stopped in CheckMenuState stays off.
			default:
				break;

			}
		}
		
		else
		{
			// When the marker is lost, everything is stopped and PlayIndex returns to wait with
			// PlayStart cleared, so wait restarts the enter sequence when the marker returns.
			PlayIndex = 0;
			PlayStart = false;
			bFoundMarker = false;

			transform.animation.Stop();
			transform.audio.Stop();
			this.transform.parent.transform.audio.Stop();
			
			// Clearing this lets the parent's loop start again on the next sighting.
			sound_onClick = false;
		}
	}

			
	// Function
	private void CheckMenuState()
	{
		GameObject GUI_BASE = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript GUI_BASE_SCRIPT = GUI_BASE.GetComponent<BasebuttonScript>();

		GameObject GUI_Event_Obj = GameObject.FindGameObjectWithTag("GUI_event");
		Help_ExitScript GUI_Event_Script = GUI_Event_Obj.GetComponent<Help_ExitScript>();

		
		// Saved so that a click selecting the index already in use does not restart the current
		// action.
		int tempPlayIndex = PlayIndex;



		// A base click takes priority; a replay flag raised in the same frame is handled on a
		// later frame.
		if(GUI_BASE_SCRIPT.onclick)
		{
			// When walk is unset, the index is kept but onclick is still consumed. When walk is
			// set, eat_1 wins over roar, and walk is chosen if neither is set.
			if(GUI_BASE_SCRIPT.walk)
			{
				if(GUI_BASE_SCRIPT.eat_1)
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT;;
				}
				else if(GUI_BASE_SCRIPT.roar)
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_ROAR;
				}
				else
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WALK;	
				}

			}
			
			
			
			if(tempPlayIndex != PlayIndex)
			{
				// The roar and eat cases start their clip only when the source is silent, so the
				// old clip is stopped here.
				PlayStart = false;

				transform.audio.Stop();
			}
			
			
			GUI_BASE_SCRIPT.onclick = false;
			
		}

		else if(GUI_Event_Script.replay_onclick)
		{

			// Replay restarts the enter sequence directly and leaves PlayStart unchanged. If
			// PlayStart is already true, the wait case does not replay enter and only loops entry
			// 1 after entry 0 ends.
			transform.audio.Stop();
			transform.animation.Stop();

			transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			transform.localPosition = new Vector3(0f, 0f, 0f);

			transform.animation.Play(ANI_ENTER);
			transform.audio.loop = false;
			transform.audio.clip = (AudioClip)this.audioClips[0];
			transform.audio.Play();
			// This call uses the default fade length, unlike the one-second fades elsewhere.
			transform.animation.CrossFadeQueued(ANI_WAIT);
			
			PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;

			GUI_BASE_SCRIPT.onclick = false;
			// The GUI flags are restored so that the next click selects walk.
			GUI_BASE_SCRIPT.walk = true;
			GUI_BASE_SCRIPT.roar = false;
			GUI_BASE_SCRIPT.eat_1 = false;
			GUI_BASE_SCRIPT.walk_onClick = false;
			

			GUI_Event_Script.replay_onclick = false;
			JoyScript.defaultAngle = true;
			this.checkMarkerScript.bShowContent = false;
			
		}
		
		
		
		
	}
	
	/// <summary>
	/// Called from Update on the first sighting, before the switch. On that frame, the wait case
	/// issues the same start again if PlayStart is false.
	/// </summary>
	private void StartEnterAni()
	{
		transform.audio.loop = false;
		transform.audio.clip = (AudioClip)this.audioClips[0];
		transform.audio.Play();
		transform.animation.Play(ANI_ENTER);
		animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers);
	}

}
