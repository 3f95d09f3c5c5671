/*
 * Runs a marker-bound character's entrance, idle and roar with their sounds, driven each frame by
 * the tracker and GUI button flags. There is no entrance state: StartEnterAni and the WAIT start
 * block both play enter and queue a looping wait after it. Update starts the entrance once per
 * content via the tracker's bStart slots, lets CheckMenuState apply button or replay input, and
 * then steps the PlayIndex switch. Losing the marker stops everything and clears PlayStart, so the
 * next sighting replays the entrance.
 */
using UnityEngine;

public class GlobalScript_38 : MonoBehaviour {

    private CheckMarkerScript checkMarkerScript;

	/// <summary>
	/// WAIT is 0 here, so CheckMenuState's raw 1, 2 and 3 mean WALK, ROAR and EAT_MEAT only while
	/// this order holds.
	/// </summary>
	private enum PlayIndexPart
	{
		PLAY_INDEX_WAIT,
		PLAY_INDEX_WALK,
		PLAY_INDEX_ROAR,
        PLAY_INDEX_EAT_MEAT,
	}
	/// <summary>
	/// Cleared the first time the WAIT start block runs.
	/// </summary>
	public bool initFlag = true;
	public int PlayIndex;					// 애니메이션 인덱스
	/// <summary>
	/// False until the current state's start block runs. CheckMenuState and the not-found branch
	/// set it back to false.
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
    /// Used 1-based as the tracker's bStart index: ContentID 2 reads slot 1.
    /// </summary>
    public int ContentID;
    public string audio_path;

    private AnimationState state;
    
    /// <summary>
    /// Together with the tracker's preScriptNum, this resets the pose once per sighting, and only
    /// when a different content was reset last.
    /// </summary>
    private bool bFoundMarker;
    
    private bool sound_onClick;

	// Use this for initialization
	void Start () {
		ValueInit ();
	}
	/// <summary>
	/// Requires a JoyStick-tagged object with JoyStickScript. The state starts at WAIT with
	/// PlayStart false.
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
        // Each of the four named clips must exist on the Animation component, or setting wrapMode
        // throws.
        transform.animation[ANI_ENTER].wrapMode = WrapMode.Once;
        // Idle loops. The WAIT start block queues it after the entrance.
        transform.animation[ANI_WAIT].wrapMode = WrapMode.Loop;
        transform.animation[ANI_WALK].wrapMode = WrapMode.Loop;
        transform.animation[ANI_ROAR].wrapMode = WrapMode.Once;
        transform.animation.Stop();
	}
	private void GetAudioClips()
	{
		audioClips = new Object[5];
		// Indices 0, 1 and 3 are cast to AudioClip below, so audio_path must yield at least four
		// objects, and those three must be audio clips.
		audioClips = Resources.LoadAll(audio_path);
		transform.audio.Stop ();
	}
	// Update is called once per frame
	void Update () {
        // These tag lookups run every frame and throw if either object is missing.
        GameObject GUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript buttonScript = GUI.GetComponent<BasebuttonScript>();

        checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

        //초기 음원 실행 및 이벤트 실행시 1번만 실행
        if (checkMarkerScript.IsShowing() && !checkMarkerScript.bStart[ContentID - 1])
        {
            buttonScript.walk = true; // 입장 상태인경우, 태그체크버튼 걷기

            // Unlike the found check below, this block does not test GetFoundContentID. The
            // entrance starts whenever a marker is showing and this content's bStart slot is still
            // false, and the slot is then set.
            StartEnterAni();
            checkMarkerScript.bStart[ContentID - 1] = true;
        }

        //이벤트 발생
        if (checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID))
        {
            //최초 찾았을때 효과음 1번만 실행
            if (!sound_onClick)
            {
                // The parent's sound loops for the whole sighting.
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
                // Recording this ContentID means re-finding the same content, with no other in
                // between, keeps the current pose.
                checkMarkerScript.preScriptNum = ContentID;
            }

            // Input is applied before the switch so a new PlayIndex acts in the same frame.
            CheckMenuState();

			// Only WAIT and ROAR have cases. PlayIndex 1 or 3 goes to the empty default.
			switch(PlayIndex)
			{
			case (int)PlayIndexPart.PLAY_INDEX_WAIT :
				// The first frame in WAIT plays clip 0 with enter and queues a one-second fade to
				// the looping wait once enter completes.
				if(PlayStart == false)
				{
					PlayStart = true;
					initFlag = false;

					state = animation[ANI_WAIT];
                    transform.audio.loop = false;
                    transform.audio.clip = (AudioClip)audioClips[0];
                    transform.audio.Play();

					transform.animation.Play(ANI_ENTER);
                    transform.animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers);
				}
				// After clip 0 ends and wait is playing, clip 1 starts looping. It then stays
				// playing, so this runs once per start.
				if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT))
				{
					transform.audio.loop = true;
					transform.audio.clip = (AudioClip)audioClips[1];
					transform.audio.Play();
				}
				break;
			case (int)PlayIndexPart.PLAY_INDEX_ROAR :
				// Trace: ROAR is entered with PlayStart false, so the else branch fades into roar,
				// queues wait, and plays clip 3. When clip 3 ends, this branch returns to WAIT
				// with a non-looping clip 1. PlayStart stays true, so the WAIT start block is
				// skipped. When that clip ends, the WAIT case restarts clip 1 looping.
				if(PlayStart == true && !transform.audio.isPlaying)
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
                        animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers);

                        PlayStart = true;
					}
					if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ROAR))
					{
						transform.audio.loop = false;
						transform.audio.clip = (AudioClip)audioClips[3];
						transform.audio.Play();
					}
					// Clearing the GUI roar flag after roar means the next press selects WALK
					// unless eat_1 is set.
					if(PlayStart == true && !transform.animation.IsPlaying(ANI_ROAR))
					{
						buttonScript.roar = false;
					}
				}
				break;
			default :
				break;
			}
		}
		else // 마커를 찾지못했을때
		{
            bFoundMarker = false;
            // PlayStart is cleared, so on the next sighting the WAIT start block runs again.
            PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
            PlayStart = false;
			transform.animation.Stop();
            transform.audio.Stop();
            transform.parent.audio.Stop();
            // Cleared so the parent's looping sound starts again on the next sighting.
            sound_onClick = false;
		}
	}
	/// <summary>
	/// onclick wins over replay, and each flag is cleared once handled. With walk true, eat_1
	/// outranks roar: walk, roar and eat_1 all true gives 3 (EAT_MEAT).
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
                    PlayIndex = 3;
                }
                else if (buttonScript.roar == true)
                {
                    PlayIndex = 2;
                }
                else
                {
                    PlayIndex = 1;
                }
            }

			// PlayStart and the sound are reset only on a real state change, so repeating the
			// current choice changes nothing.
			if (temp != PlayIndex) 
			{
				PlayStart = false;
				transform.audio.Stop();
			}

            buttonScript.onclick = false;
		}
        else if (Character_menu.replay_onclick == true)
        {
            // Replay resets the pose, plays enter with clip 0 and queues wait, and sets WAIT
            // without changing PlayStart. If PlayStart is true, the WAIT start block does not
            // replay the entrance.
            transform.audio.Stop();
            transform.animation.Stop();

            transform.localEulerAngles = new Vector3(0f, 0f, 0f); //처음 나올때 각도
            transform.localPosition = new Vector3(0f, 0f, 0f); //처음 나올대 위치

            transform.animation.Play(ANI_ENTER);

            transform.audio.loop = false;
            transform.audio.clip = (AudioClip)audioClips[0];
            transform.audio.Play();
            transform.animation.CrossFadeQueued(ANI_WAIT);
            PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;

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
	/// <summary>
	/// Starts clip 0 and enter together and queues a one-second fade to wait after enter completes.
	/// PlayIndex and PlayStart are left unchanged.
	/// </summary>
	private void StartEnterAni()
	{
        transform.audio.loop = false;
        transform.audio.clip = (AudioClip)audioClips[0];
        transform.audio.Play();
		transform.animation.Play(ANI_ENTER);
        
        animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers);
	}
}
