/*
 * Drives one tracked character's animation and sound every frame from the shared marker tracker
 * and the GUI button flags. Start sets clip wrap modes and loads audio from audio_path. Update
 * checks whether CheckMarkerScript reports this ContentID as found, plays the entrance once per
 * content through the tracker's bStart slots, applies pending button or replay input through
 * CheckMenuState, and then advances a state machine keyed by PlayIndex. PlayStart records whether
 * the current state's start block has run. Losing the marker stops all animation and audio and
 * returns to the wait state.
 */
using UnityEngine;

public class GlobalScript_36 : MonoBehaviour {

    private CheckMarkerScript checkMarkerScript;

	/// <summary>
	/// Order matters: CheckMenuState assigns the raw ints 2, 3 and 4, which mean WALK, ROAR and
	/// EAT_MEAT only while the members keep this order.
	/// </summary>
	private enum PlayIndexPart
	{
		PLAY_INDEX_ENTER,
		PLAY_INDEX_WAIT,
		PLAY_INDEX_WALK,
		PLAY_INDEX_ROAR,
        PLAY_INDEX_EAT_MEAT,
	}
	/// <summary>
	/// Cleared the first time the ENTER state's start block runs.
	/// </summary>
	public bool initFlag = true;
	public int PlayIndex;					// 애니메이션 인덱스
	/// <summary>
	/// False means the current state's start block has yet to run. The switch sets it true on its
	/// first pass, and CheckMenuState clears it whenever input changes PlayIndex.
	/// </summary>
	public bool PlayStart;					// 시작상태
	private readonly string ANI_ENTER = "enter";
	private readonly string ANI_WAIT = "wait";
	private readonly string ANI_WALK = "walk";
	private readonly string ANI_ROAR = "roar";

    private GameObject JoyObj;
    private JoyStickScript JoyScript;

    private bool bShowContent;
    
	// sound
	private Object[] audioClips;
    
    /// <summary>
    /// Used 1-based against the tracker: ContentID 3 reads and writes bStart slot 2.
    /// </summary>
    public int ContentID;
    public string audio_path;
    
	private AnimationState state;
    
    /// <summary>
    /// Together with the tracker's preScriptNum, this limits the pose reset to the first frame of a
    /// sighting, and only when the last content reset was a different one.
    /// </summary>
    private bool bFoundMarker;
    
    /// <summary>
    /// Set once the parent's looping sound has started, and cleared when the marker is lost, so
    /// that sound starts once per sighting rather than every frame.
    /// </summary>
    private bool sound_onClick;

	// Use this for initialization
	void Start () {
		ValueInit ();
	}
	/// <summary>
	/// Needs an object tagged JoyStick, or JoyObj is null and GetComponent throws. It starts in
	/// WAIT with PlayStart false, so the first found frame runs the WAIT start block unless the
	/// entrance block switches PlayIndex first.
	/// </summary>
	private void ValueInit()
	{
        JoyObj = GameObject.FindGameObjectWithTag("JoyStick");
        JoyScript = JoyObj.GetComponent<JoyStickScript>();

		PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
		PlayStart = false;
        
		SetAnimationPlayMode ();
		GetAudioClips ();
		state = animation[ANI_WAIT];
	}
	// Initialize mode
	private void SetAnimationPlayMode()
	{
		// Each of the four clip names must exist on the Animation component, because a missing
		// name gives null and setting wrapMode then throws. wait is Once here, so the WAIT state's
		// idle check has to restart it.
		transform.animation[ANI_ENTER].wrapMode = WrapMode.Once;
		transform.animation[ANI_WAIT].wrapMode = WrapMode.Once;
		transform.animation[ANI_WALK].wrapMode = WrapMode.Loop;
		transform.animation[ANI_ROAR].wrapMode = WrapMode.Once;
		transform.animation.Stop();
	}
	private void GetAudioClips()
	{
		audioClips = new Object[5];
		// The switch casts indices 0, 1 and 3 to AudioClip, so audio_path must yield at least four
		// objects, and those three must be audio clips.
		audioClips = Resources.LoadAll(audio_path);
		transform.audio.Stop ();
	}
	// Update is called once per frame
	void Update () {
        // The GUI and tracker are looked up by tag on every frame. Each tagged object must exist,
        // or these calls throw.
        GameObject GUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript buttonScript = GUI.GetComponent<BasebuttonScript>();

        checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

        //초기 음원 실행 및 이벤트 실행시 1번만 실행
        if (checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID) && !checkMarkerScript.bStart[ContentID - 1])
        {
            buttonScript.walk = true; // 입장 상태인경우, 태그체크버튼 걷기

            // Runs once per content: the tracker's bStart slot is set just below, so later frames
            // skip this block until something else clears that slot.
            transform.animation.Play(ANI_ENTER);
            
            // PlayIndex becomes ENTER while PlayStart is still false, so the switch below also
            // calls Play(ANI_ENTER) in this same frame and starts clip 0.
            PlayIndex = (int)PlayIndexPart.PLAY_INDEX_ENTER;
            checkMarkerScript.bStart[ContentID - 1] = true;   
        }

        //이벤트 발생
        if (checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID))
        {
            //최초 찾았을때 효과음 1번만 실행
            if (!sound_onClick)
            {
                // The parent's sound loops for the whole sighting and is stopped only in the
                // not-found branch.
                transform.parent.audio.loop = true;
                transform.parent.audio.Play();
                sound_onClick = true;
            }

            // 마커를 찾았을 때 실행
            if (bFoundMarker == false && checkMarkerScript.preScriptNum != ContentID)
            {
                transform.localEulerAngles = new Vector3(0f, 0f, 0f); //처음 나올때 각도
                transform.localPosition = new Vector3(0f, 0f, 0f); //처음 나올대 위치
                bFoundMarker = true;
                // Because preScriptNum now holds this ContentID, losing and finding the same
                // content again, with no other content in between, keeps the current pose.
                checkMarkerScript.preScriptNum = ContentID;
            }

            // Called before the switch, so a button press or replay changes PlayIndex and
            // PlayStart in the same frame it is handled.
            CheckMenuState();

			// Only ENTER, WAIT and ROAR have cases. Any other value, such as 2 or 4 from
			// CheckMenuState, goes to the empty default.
			switch(PlayIndex)
			{
                //입장시
			case (int)PlayIndexPart.PLAY_INDEX_ENTER :
				if(PlayStart == false)
				{
					PlayStart = true;
					initFlag = false;

					state = animation[ANI_WAIT];
					transform.animation.Play(ANI_ENTER);
				}
				// When enter ends, PlayStart is cleared so that the WAIT start block runs on the
				// next frame.
				if(PlayStart == true && !transform.animation.IsPlaying(ANI_ENTER))
				{
					PlayStart = false;
					PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
				}
				// The non-looping clip 0 is started again whenever it ends while enter is still
				// playing.
				if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ENTER))
				{
					transform.audio.loop = false;
					transform.audio.clip = (AudioClip)audioClips[0];
					transform.audio.Play();
				}
				break;
                //안정
			case (int)PlayIndexPart.PLAY_INDEX_WAIT :
				// This is a fresh entry to WAIT. It stops the previous state's sound and fades to
				// wait over one second, which stops the other clips on its layer.
				if(PlayStart == false)
				{
					PlayStart = true;
					transform.audio.Stop();
					transform.animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.PlayNow, PlayMode.StopSameLayer);
				}

                //Idle 로 
                if (!transform.animation.IsPlaying(ANI_ENTER) && !transform.animation.IsPlaying(ANI_WAIT) &&
                    !transform.animation.IsPlaying(ANI_ROAR) && !transform.animation.IsPlaying(ANI_WALK))
                {
                    // With wait set to Once, nothing is playing after it ends, so this replays
                    // wait to keep the idle going. It also restarts animation after the not-found
                    // branch stopped it.
                    transform.animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.PlayNow, PlayMode.StopSameLayer);
                }

				// Clip 1 does not loop. It is started again each time it ends while wait is
				// playing.
				if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT))
				{
					transform.audio.loop = false;
					transform.audio.clip = (AudioClip)audioClips[1];
					transform.audio.Play();
				}
				break;

                //(사족보행) roar
			case (int)PlayIndexPart.PLAY_INDEX_ROAR :
                // Trace: CheckMenuState enters ROAR with PlayStart false and the audio stopped.
                // The first frame therefore takes the else branch, fades into roar with wait
                // queued after it, and starts clip 3. When clip 3 ends, this branch switches to
                // WAIT and plays clip 1. PlayStart stays true, so the WAIT start block is skipped
                // and the queued wait continues.
                if (PlayStart == true && !transform.audio.isPlaying)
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
                        if (PlayStart == false)
                        {
                            animation.CrossFade(ANI_ROAR, 1.0f);
                            animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers);

                            PlayStart = true;
                        }
                        if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ROAR))
                        {
                            transform.audio.loop = false;
                            transform.audio.clip = (AudioClip)audioClips[3];
                            transform.audio.Play();
                        }
                        // Clears the GUI roar flag after roar finishes. A later press then selects
                        // WALK, or EAT_MEAT if eat_1 is set.
                        if (PlayStart == true && !transform.animation.IsPlaying(ANI_ROAR))
                        {
                            buttonScript.roar = false;
                        }
                    
                        Debug.Log ("StateCheck " + PlayStart + " ********   ROAR   ********");
                }
                break;
			default :
				break;
			}
		}
		else // 마커를 찾지못했을때
		{
            // PlayStart is left unchanged. If it was true, the next sighting skips the WAIT start
            // block, and the idle check restarts wait instead.
            bFoundMarker = false;
            PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
			transform.animation.Stop ();
            transform.audio.Stop();
            transform.parent.audio.Stop();
            // Cleared so that the parent's looping sound starts again on the next sighting.
            sound_onClick = false;
		}
	}
	/// <summary>
	/// A button press (onclick) takes priority over replay, and each flag is cleared after it is
	/// handled, so one press acts once. When walk is set, eat_1 outranks roar: walk and roar true
	/// with eat_1 false gives 3 (ROAR).
	/// </summary>
	private void CheckMenuState()
	{
        GameObject GUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript buttonScript = GUI.GetComponent<BasebuttonScript>();

        GameObject EVENT = GameObject.FindGameObjectWithTag("GUI_event");
        Help_ExitScript Character_menu = EVENT.GetComponent<Help_ExitScript>();

		int temp = PlayIndex;

        if (buttonScript.onclick == true)
		{
            if (buttonScript.walk == true)
            {
                if (buttonScript.eat_1 == true)
                {
                    PlayIndex = 4;
                }
                else if (buttonScript.roar == true)
                {
                    PlayIndex = 3;
                }
                else
                {
                    PlayIndex = 2;
                }
            }

			// Only a real change resets PlayStart and stops the sound. Pressing while already in
			// that state leaves it running.
			if (temp != PlayIndex) 
			{
				PlayStart = false;
				transform.audio.Stop();
			}

            buttonScript.onclick = false;
		}
        else if (Character_menu.replay_onclick == true)
        {
            // Replay resets the pose and restarts enter with clip 0. It then sets the GUI flags to
            // walk true and roar and eat_1 false, and clears the pending replay flag.
            transform.audio.Stop();
            transform.animation.Stop();

            transform.localEulerAngles = new Vector3(0f, 0f, 0f); //처음 나올때 각도
            transform.localPosition = new Vector3(0f, 0f, 0f); //처음 나올대 위치

            transform.animation.Play(ANI_ENTER);

            transform.audio.loop = false;
            transform.audio.clip = (AudioClip)audioClips[0];
            transform.audio.Play();
            if (PlayStart == true && !transform.animation.IsPlaying(ANI_ENTER))
            {
                PlayStart = false;
                PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
            }

            Debug.Log("StateCheck " + PlayStart + " ********   Replay   ********");

            buttonScript.onclick = false;
            buttonScript.walk = true;
            buttonScript.roar = false;
            buttonScript.eat_1 = false;
            buttonScript.walk_onClick = false;
            Character_menu.replay_onclick = false;

            JoyScript.defaultAngle = true;

            checkMarkerScript.bShowContent = false;
        }
	}
	
}
