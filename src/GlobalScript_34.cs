/*
 * Plays one tracked model's enter, wait and roar animations and clips, driven by Update every
 * frame while the shared CheckMarkerScript shows this ContentID. The logic matches
 * GlobalScript_33. CheckMenuState maps button or replay flags to PlayIndex and clears PlayStart on
 * a change, then a switch starts each state once and watches for it to end. Cross-script state
 * lives in the tracker's bStart and preScriptNum and in the button flags. When the content is
 * lost, sound and animation stop and the index goes back to wait.
 */
using UnityEngine;

public class GlobalScript_34 : MonoBehaviour {
	
	/// <summary>
	/// Kept as ints in PlayIndex, with ENTER at 0. Only ENTER, WAIT and ROAR have cases in Update,
	/// so WALK and EAT_MEAT fall to the default branch.
	/// </summary>
	private enum PlayIndexPart{
		PLAY_INDEX_ENTER,
		PLAY_INDEX_WAIT,
		PLAY_INDEX_WALK,
		PLAY_INDEX_ROAR,
		PLAY_INDEX_EAT_MEAT
	}
	
	private CheckMarkerScript checkMarkerScript;
	
	public  int PlayIndex;
	/// <summary>
	/// Cleared on each index change by CheckMenuState. The first frame in a state sees false,
	/// starts its animation and then sets it.
	/// </summary>
	public  bool PlayStart;
	
	private GameObject JoyObj;
	private JoyStickScript JoyScript;
	
	private bool bShowContent;
	
	/// <summary>
	/// Loaded with Resources.LoadAll. Indices 0, 1 and 3 serve enter, wait and roar, so at least
	/// four objects are needed, in LoadAll's order.
	/// </summary>
	Object[] audioClips;
	/// <summary>
	/// One-based: bStart is indexed with ContentID-1.
	/// </summary>
	public int ContentID;
	
	public string audio_path;
	
	
	private readonly string ANI_ENTER = "enter";
	private readonly string ANI_WAIT = "wait";
	private readonly string ANI_WALK = "walk";
	private readonly string ANI_ROAR = "roar";
	
	AnimationState state;
	
	public bool initFlag = true;
	/// <summary>
	/// Cleared when tracking is lost, so that the next sighting can reset the pose again.
	/// </summary>
	bool bFoundMarker;
	/// <summary>
	/// Makes the parent's looping audio start once per sighting instead of once per frame.
	/// </summary>
	bool sound_onClick;
	
	
	
	void Start () 
	{
		ValueInit();
	}
	
	/// <summary>
	/// Must run before Update, which dereferences JoyScript and audioClips.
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
		// Wait plays once, so the wait case in Update re-queues it whenever no named clip is
		// playing.
		transform.animation[ ANI_WAIT ].wrapMode = WrapMode.Once;
		transform.animation[ ANI_WALK ].wrapMode = WrapMode.Loop;
		transform.animation[ ANI_ROAR ].wrapMode = WrapMode.Once;
		// Stops anything already playing, so that Update chooses the first animation.
		transform.animation.Stop();
	}
	
	void GetAudioClips()
	{
		audioClips = new UnityEngine.Object[5];
		
		// The clip order comes from this call, not from the five-slot array above.
		audioClips = Resources.LoadAll(audio_path);
		
		
		transform.audio.Stop();
	}
	
	void Update () 
	{
		// The tags are searched every frame, so each tagged object must exist while the script
		// runs.
		GameObject buttons = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript basebuttonScript = buttons.GetComponent<BasebuttonScript>();
		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

		// Fires only the first time this ContentID shows. Because bStart then stays true, the
		// forced enter is not repeated on later sightings.
		if(checkMarkerScript.IsShowing()  && checkMarkerScript.GetFoundContentID(ContentID) && !checkMarkerScript.bStart[ContentID-1])
		{
			basebuttonScript.walk = true;
			transform.animation.Play(ANI_ENTER);
			PlayIndex=(int)PlayIndexPart.PLAY_INDEX_ENTER;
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
			
			// The pose is reset only if the tracker last held a different ContentID. Re-finding
			// the same marker keeps the current pose.
			if(!bFoundMarker && checkMarkerScript.preScriptNum != ContentID)
			{
				transform.localEulerAngles = new Vector3(0,0,0);
				transform.localPosition = new Vector3(0,0,0);
				bFoundMarker = true;
				checkMarkerScript.preScriptNum = ContentID;
			}
			
			// Handled before the switch, so a new index from a press is played in this same frame
			// with PlayStart already cleared.
			CheckMenuState();
			
			switch (PlayIndex)
			{
			case (int)PlayIndexPart.PLAY_INDEX_ENTER:
				
				// After the first-sighting block, PlayStart may still be false, so Play(ANI_ENTER)
				// runs a second time in the same frame.
				if(!PlayStart)
				{
					PlayStart = true;
					initFlag = false;
					
					state = animation[ ANI_WAIT ];
					transform.animation.Play(ANI_ENTER);
				}
				
				// When enter has ended, PlayStart is cleared and the index moves to wait, which
				// starts fresh on the next frame.
				if( PlayStart && !transform.animation.IsPlaying(ANI_ENTER) )
				{
					PlayStart = false;
					PlayIndex=(int)PlayIndexPart.PLAY_INDEX_WAIT;
				}
				// Clip 0 is started only while enter plays and no clip sounds, so it is not
				// restarted each frame.
				if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ENTER))
				{
					transform.audio.loop = false;
					transform.audio.clip = ((AudioClip)audioClips[0]);
					transform.audio.Play();
				}
				break;
				
			case (int)PlayIndexPart.PLAY_INDEX_WAIT:
				if(!PlayStart)
				{
					PlayStart = true;
					transform.audio.Stop();
					transform.animation.CrossFadeQueued(ANI_WAIT,1,QueueMode.PlayNow);
				}
				// This idle check makes the once-only wait animation repeat, and it also resumes
				// wait after a loss or a replay.
				if(!transform.animation.IsPlaying(ANI_ENTER)
				   &&!transform.animation.IsPlaying(ANI_WAIT) 
				   &&!transform.animation.IsPlaying(ANI_ROAR) 
				   &&!transform.animation.IsPlaying(ANI_WALK) )
				{
					transform.animation.CrossFadeQueued(ANI_WAIT,1,QueueMode.PlayNow);
				}
				if( !transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT) )
				{
					transform.audio.loop = false;
					transform.audio.clip = ((AudioClip)audioClips[1]);
					transform.audio.Play();	
				}
				break;
				
				
			case (int)PlayIndexPart.PLAY_INDEX_ROAR:
				// Once the roar sound ends, the state returns to wait and clip 1 is played
				// directly. PlayStart stays true, so the wait start block does not cross-fade
				// again.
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
						// Wait is queued behind roar and starts only after roar completes.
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
						// Resets the roar flag, so the following press selects walk.
						basebuttonScript.roar = false;
					}
					Debug.Log("StateCheck "+PlayStart+ " ********   ROAR   ********"  );
				}
				break;
			default:
				break;
			}
		}
		else
		{
			// PlayStart is not reset here, so on return the wait case may skip its start block and
			// rely on the idle check.
			PlayIndex=(int)PlayIndexPart.PLAY_INDEX_WAIT;
			bFoundMarker =false;
			transform.animation.Stop();
			transform.audio.Stop();
			transform.parent.audio.Stop();
			sound_onClick = false;
		}
		
	}
	
	/// <summary>
	/// A button press is checked before replay, and each branch clears the flag it acted on.
	/// </summary>
	void CheckMenuState()
	{
		GameObject buttons = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript basebuttonScript = buttons.GetComponent<BasebuttonScript>();
		
		GameObject event_1_2 = GameObject.FindGameObjectWithTag("GUI_event");
		Help_ExitScript Help_ExitScript = event_1_2.GetComponent<Help_ExitScript>();
		
		int temPlayIndex;
		// Compared after the mapping, so a press that leaves the index unchanged does not restart
		// the state or stop its audio.
		temPlayIndex = PlayIndex;
		
		if(basebuttonScript.onclick)
		{
			// If walk is false, the index does not change and the press is discarded.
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
			
			// PlayIndex is not set to ENTER here, so the existing case keeps running alongside the
			// enter animation.
			transform.animation.Play(ANI_ENTER);
			
			transform.audio.loop = false;
			transform.audio.clip = ((AudioClip)audioClips[0]);
			transform.audio.Play();	
			
			if(PlayStart &&  !transform.animation.IsPlaying(ANI_ENTER))
			{
				PlayStart = false;
				PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
			}
			
			Debug.Log("StateCheck "+PlayStart+ " ********   Replay   ********"  );
			
			
			// Resets the buttons to walk-enabled with no pending roar or eat action.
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
	
}
