/*
 * Plays one marker-tracked content's animations and sounds, and resets it when the marker is lost.
 * While CheckMarkerScript reports the marker showing and its found id matches ContentID, Update
 * plays an entry animation with sound and then loops the wait animation and clip. Button flags on
 * BasebuttonScript can switch it to roar or eat. Start must run first, because ValueInit sets the
 * wrap modes and loads the clips that Update indexes. Each frame, CheckMenuState turns the button
 * flags into PlayIndex, and the switch starts the chosen sequence once (guarded by PlayStart) and
 * returns to wait when its sound ends.
 */
using UnityEngine;

public class GlobalScript_24 : MonoBehaviour {

	/// <summary>
	/// Values held in PlayIndex; the switch in Update handles WAIT, ROAR and EAT_MEAT, while WALK
	/// reaches default and does nothing here.
	/// </summary>
	private enum PlayIndexPart
	{
		PLAY_INDEX_WAIT = 0,
		PLAY_INDEX_WALK = 1,
		PLAY_INDEX_ROAR = 2,
		PLAY_INDEX_EAT_MEAT = 3,
		
	};
	
	private CheckMarkerScript checkMarkerScript;	
	public int PlayIndex;
	/// <summary>
	/// True once the sequence for the current PlayIndex has been started; clearing it makes the
	/// next Update start that sequence again.
	/// </summary>
	public bool PlayStart;	

	GameObject JoyObj;
	JoyStickScript JoyScript;
	bool bShowContent;
	
	/* sound var */
	private	Object[] audioClips ;

	// check content id
	public int ContentID;
	/// <summary>
	/// Resources path for audioClips; the code reads indices 0, 1, 3 and 4 in the order LoadAll
	/// returns them, so at least five clips are needed.
	/// </summary>
	public string audio_path;
	
	private readonly string ANI_ENTER = "enter";		
	private readonly string ANI_WAIT = "wait";
	private readonly string ANI_WALK = "walk";
	private readonly string ANI_ROAR = "size";	
	private readonly string ANI_EAT_MEAT = "eat";	
	
	AnimationState state;		
	bool bFoundMarker;
	
	public bool initFlag = true;
	/// <summary>
	/// Makes the parent's looping background sound start once per sighting rather than every frame.
	/// </summary>
	bool sound_onClick;
	// Use this for initialization
	void Start () 
	{
		ValueInit ();
	}	

	void ValueInit()
	{
		JoyObj = GameObject.FindGameObjectWithTag("JoyStick");
		JoyScript = JoyObj.GetComponent<JoyStickScript>();		
		
		PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
		PlayStart = false;
		
		SetAnimationPlayMode();
		GetAudioClips ();
		state = animation[ANI_WAIT];
	}
	
	/// <summary>
	/// Each name must exist on the Animation component; the Once clips stop at their end, which
	/// lets the IsPlaying checks in Update turn false.
	/// </summary>
	void SetAnimationPlayMode()
	{
		transform.animation[ANI_ENTER].wrapMode = WrapMode.Once;
		transform.animation[ANI_WAIT].wrapMode = WrapMode.Loop;
		transform.animation[ANI_WALK].wrapMode = WrapMode.Loop;
		transform.animation[ANI_ROAR].wrapMode = WrapMode.Once;
		transform.animation[ANI_EAT_MEAT].wrapMode = WrapMode.Once;
		
		transform.animation.Stop();
	}
	
	void GetAudioClips ()
	{
		audioClips = new Object[5];
		audioClips = Resources.LoadAll (audio_path);
		transform.audio.Stop();
	}
	
	void Update () 
	{
		// Looked up by tag every frame, so each tag must exist in the scene.
		GameObject gui_obj = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript baseBtnScript = gui_obj.GetComponent<BasebuttonScript>();		
		
		checkMarkerScript = GameObject.FindGameObjectWithTag ("TrackerCheck").GetComponent <CheckMarkerScript> ();
	
		//Animation
		//start enter animation
		if( checkMarkerScript.IsShowing() && !checkMarkerScript.bStart[ContentID-1])
		{
			// Runs once per content: bStart is indexed by ContentID-1, so ContentID 1 uses
			// bStart[0] and ContentID must be at least 1.
			baseBtnScript.walk = true;	
			StartEnterAni();
			checkMarkerScript.bStart[ContentID-1] = true;
		}
			
		//found marker
		if( checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID) )
		{
			/* back ground sound on click */
			if(sound_onClick == false)
			{
				transform.parent.audio.loop = true;
				transform.parent.audio.Play();
				sound_onClick = true;
			}
			
			//set local position
			if(bFoundMarker == false && checkMarkerScript.preScriptNum != ContentID)
			{
				// Resets the pose only when a different content was shown last: preScriptNum is
				// shared, so losing and refinding the same content keeps its pose.
				transform.localEulerAngles = new Vector3(0, 0, 0);
				transform.localPosition = new Vector3(0,0,0);
				bFoundMarker = true;
				checkMarkerScript.preScriptNum = ContentID;
			}
			
			// check menu state [PlayIndex, PlayStart]
			CheckMenuState();				
		
			// CheckMenuState has just run, so a click this frame has already changed PlayIndex and
			// cleared PlayStart.
			switch (PlayIndex)
			{
			// first enter animation and sound
			case (int)PlayIndexPart.PLAY_INDEX_WAIT:					
					
				if(PlayStart == false)
				{
					PlayStart = true;
					initFlag = false;
					state = animation[ANI_WAIT];
					
					transform.audio.loop = false;
					transform.audio.clip = (AudioClip)audioClips[0];
					transform.audio.Play();
					transform.animation.Play(ANI_ENTER);
					transform.animation.CrossFadeQueued(ANI_WAIT,1.0f, QueueMode.CompleteOthers);
				}
				
				// After the one-shot clip ends and wait is running, loop clip 1; roar and eat also
				// land here when they return to wait.
				if(transform.audio.isPlaying == false && transform.animation.IsPlaying(ANI_WAIT))
				{
					transform.audio.loop = true;
					transform.audio.clip = (AudioClip)audioClips[1];
					transform.audio.Play();
				}
				break;
				
			// roar
			case (int)PlayIndexPart.PLAY_INDEX_ROAR:					
				// Roar sound finished: go back to wait. PlayStart stays true, so the wait case
				// skips the entry and only loops clip 1 after this play ends.
				if(PlayStart == true && transform.audio.isPlaying == false)
				{
					transform.audio.Stop();
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
					state = animation[ANI_WAIT];
					
					transform.audio.loop = false;
					transform.audio.clip = (AudioClip)audioClips[1];
					transform.audio.Play(); 
				}
				else 
				{
					if(PlayStart == false)
					{
						animation.CrossFade(ANI_ROAR, 1.0f);
						animation.CrossFadeQueued(ANI_WAIT,1.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
						PlayStart = true;					
					}
					
					if(transform.audio.isPlaying == false && transform.animation.IsPlaying (ANI_ROAR))
					{
						transform.audio.loop = false;
						transform.audio.clip = (AudioClip)audioClips[3]; 
						transform.audio.Play();
					}
					
					// Clears the roar flag once the roar animation stops, so the next click picks
					// eat or walk.
					if(PlayStart == true && transform.animation.IsPlaying (ANI_ROAR) == false)
					{
						baseBtnScript.roar = false;
					}					
				}		
				break;
				
			// eat meat	
			case (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT:
				// Eat sound finished: go back to wait, with PlayStart still true so the entry is
				// not replayed.
				if(PlayStart == true && transform.audio.isPlaying == false)
				{
					transform.audio.Stop();
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
					state = animation[ANI_WAIT];
					
					transform.audio.loop = false;
					transform.audio.clip = (AudioClip)audioClips[1];
					transform.audio.Play(); 
				}
				else 
				{
					if(PlayStart == false)
					{
						animation.CrossFade(ANI_EAT_MEAT, 1.0f);
						animation.CrossFadeQueued(ANI_WAIT,1.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
						PlayStart = true;					
					}
					
					// Plays eat sound clip 4 once the eat animation is playing and no audio is
					// sounding; CheckMenuState stopped the audio when the index changed.
					if(transform.audio.isPlaying == false && transform.animation.IsPlaying(ANI_EAT_MEAT))
					{
						transform.audio.loop = false;
						transform.audio.clip = (AudioClip)audioClips[4];
						transform.audio.Play();
					}
					
					// Clears eat_1 once the eat animation stops, so the next click does not pick
					// eat again.
					if(PlayStart == true && transform.animation.IsPlaying(ANI_EAT_MEAT) == false)
					{
						baseBtnScript.eat_1 = false;
					}					
				}					
				break;
				
			default:
				break;
			}				
		}
		else
		{
			//init
			PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
			// Marker lost or other content found: reset everything so the next sighting starts
			// from the entry through the wait case.
			PlayStart = false;
			bFoundMarker = false;
			transform.animation.Stop();
			transform.audio.Stop();
			transform.parent.audio.Stop();
			sound_onClick = false;
		}
	}
	
	/// <summary>
	/// onclick is checked first, so a replay request in the same frame waits for a frame without a
	/// click.
	/// </summary>
	void CheckMenuState()
	{
		GameObject gui_obj = GameObject.FindGameObjectWithTag("GUI_base");
		BasebuttonScript baseBtnScript = gui_obj.GetComponent<BasebuttonScript>();
		
		GameObject gui_event_obj = GameObject.FindGameObjectWithTag("GUI_event");
		Help_ExitScript help_ExitScript = gui_event_obj.GetComponent<Help_ExitScript>();
		
		// previous play index
		int preIndex = PlayIndex;
		
		// click event
		if(baseBtnScript.onclick == true)
		{	
			// Priority is eat, then roar, then walk; if walk is false the index stays as it is and
			// nothing restarts.
			if(baseBtnScript.walk == true)
			{			
				if(baseBtnScript.eat_1 == true )
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT;
				}
				else
				if(baseBtnScript.roar == true )
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_ROAR;
				}			
				else
				{
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WALK;
				}
			}
			
			//if newIndex !=preIndex, stop and set playStart false
			if(preIndex != PlayIndex)
			{
				PlayStart = false;
				transform.audio.Stop();
			}
				
			baseBtnScript.onclick = false;
		}
		else if(help_ExitScript.replay_onclick == true)
		{	
			// Replays the entry and resets the flags. PlayStart is left as it is, so if it is
			// already true the wait case does not start the entry a second time.
			transform.audio.Stop();
			
			transform.animation.Stop();
			transform.localEulerAngles = new Vector3(0, 0, 0);
			transform.localPosition = new Vector3(0,0,0);
			transform.animation.Play(ANI_ENTER);
			
			transform.audio.loop = false;
			transform.audio.clip = (AudioClip)audioClips[0];
			transform.audio.Play();				
			transform.animation.CrossFadeQueued(ANI_WAIT);	
			
			PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
			baseBtnScript.onclick = false;
			baseBtnScript.walk = true;
			baseBtnScript.roar = false;
			baseBtnScript.eat_1 = false;
			baseBtnScript.walk_onClick = false;
			help_ExitScript.replay_onclick = false;
			JoyScript.defaultAngle = true;
			checkMarkerScript.bShowContent = false;
		}
	}
	
	void StartEnterAni()
	{
		transform.audio.loop = false;
		transform.audio.clip = (AudioClip)audioClips[0];
		transform.audio.Play();
		
		transform.animation.Play(ANI_ENTER);
		animation.CrossFadeQueued(ANI_WAIT,1.0f, QueueMode.CompleteOthers);			
	}

}
