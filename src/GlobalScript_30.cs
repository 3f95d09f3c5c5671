/*
 * Drives one tracked content object's animations and sounds from marker tracking and GUI button
 * flags, polling both every frame. Start sets wrap modes and loads clips from Resources under
 * audio_path. While the marker shows and ContentID is found, Update calls CheckMenuState to turn a
 * click or a replay into a PlayIndex, and a switch then plays that state's animation and sound.
 * PlayStart marks that the current state's one-time setup has run, and clearing it restarts the
 * state. State is shared with CheckMarkerScript through bStart, preScriptNum and bShowContent, and
 * with BasebuttonScript through onclick, walk, roar and eat_1.
 */
using UnityEngine;

public class GlobalScript_30 : MonoBehaviour {

    /// <summary>
    /// Stored in PlayIndex as ints: WAIT 0, WALK 1, ROAR 2, EAT_MEAT 3. WALK has no case in
    /// Update's switch, so choosing it leaves the current animation running with its sound stopped.
    /// </summary>
    enum PlayIndexPart
    {
        PLAY_INDEX_WAIT,
        PLAY_INDEX_WALK,
        PLAY_INDEX_ROAR,
        PLAY_INDEX_EAT_MEAT,
    };

    /// <summary>
    /// Re-fetched by tag at the start of each Update; CheckMenuState uses it on replay and relies
    /// on that lookup having run first.
    /// </summary>
    CheckMarkerScript checkMarkerScript;

    // true 일때 첫생성, false 일때 생성 X
    public bool initFlag = true;
    /// <summary>
    /// Set by CheckMenuState, and reset to WAIT when the marker is lost or a roar or eat sound
    /// ends; Update's switch reads it.
    /// </summary>
    public int PlayIndex;
    /// <summary>
    /// False means the current state has not started its animation yet. Each case sets it on first
    /// entry, and CheckMenuState clears it when a click changes PlayIndex.
    /// </summary>
    public bool PlayStart;
    GameObject JoyObj;
    JoyStickScript JoyScript;

    // showcontent 관련
    bool bShowContent;
    /// <summary>
    /// Indexed by position in what Resources.LoadAll returns: 0 is played with the entrance, 1 with
    /// wait, 3 with the roar and 4 with eat. The folder needs at least five assets, and those
    /// positions must be AudioClips for the casts to succeed.
    /// </summary>
    Object []audioClips;

    /// <summary>
    /// Must be 1 or more, since bStart is indexed with ContentID - 1.
    /// </summary>
    public int ContentID;
    public string audio_path;
    AnimationState state;
    /// <summary>
    /// Set after the pose reset on a sighting and cleared when the marker is lost, so each new
    /// sighting can reset the pose once.
    /// </summary>
    bool bFoundMarker;

    /// <summary>
    /// Keeps the parent's looping Play from being called every frame; cleared when the marker is
    /// lost.
    /// </summary>
    bool sound_onClick;

    /// <summary>
    /// Each name must exist on the Animation component, since SetAnimationPlayMode sets a wrap mode
    /// on every one.
    /// </summary>
    readonly string ANI_ENTER = "enter";
    readonly string ANI_WAIT = "wait";
    readonly string ANI_WALK = "walk";
    readonly string ANI_ROAR = "size";
    readonly string ANI_EAT_MEAT = "eat";

	void Start () {
        ValueInit();
    }

    /// <summary>
    /// The JoyStick-tagged object must exist at Start, because GetComponent is called on the lookup
    /// result directly.
    /// </summary>
    private void ValueInit()
    {
        // joyStick 오브젝트 찾자
        JoyObj = GameObject.FindGameObjectWithTag("JoyStick");
        JoyScript = JoyObj.GetComponent<JoyStickScript>();

        PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
        PlayStart = false;

        // set animation play mode
        SetAnimationPlayMode();

        // get audio resources
        GetAudioClips();

        state = animation[ANI_WAIT];
    }

    /// <summary>
    /// wait and walk loop, the rest play once. A Once clip stops by itself, which is what lets
    /// Update's IsPlaying checks see that a roar or eat has finished.
    /// </summary>
    private void SetAnimationPlayMode()
    {
        transform.animation[ANI_ENTER].wrapMode = WrapMode.Once;
        transform.animation[ANI_WAIT].wrapMode = WrapMode.Loop;
        transform.animation[ANI_WALK].wrapMode = WrapMode.Loop;
        transform.animation[ANI_ROAR].wrapMode = WrapMode.Once;
        transform.animation[ANI_EAT_MEAT].wrapMode = WrapMode.Once;

        transform.animation.Stop();
    }

    /// <summary>
    /// The order in which LoadAll returns assets decides which sound each index in Update plays.
    /// </summary>
    private void GetAudioClips()
    {
        audioClips = new Object[5];
        audioClips = Resources.LoadAll(audio_path);

        transform.audio.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        // The GUI_base and TrackerCheck objects must exist on every frame this runs.
        GameObject goGUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript bScript = goGUI.GetComponent<BasebuttonScript>();

        checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

        // Runs once per ContentID until bStart for it is cleared: it sets walk so later clicks are
        // mapped, plays the entrance and marks bStart. This check tests only IsShowing, not
        // GetFoundContentID.
        if (checkMarkerScript.IsShowing() && !checkMarkerScript.bStart[ContentID - 1]) { bScript.walk = true;   StartEnterAni(); checkMarkerScript.bStart[ContentID - 1] = true; }

        if (checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID))
        {
            if (!sound_onClick) 
            {
                // Background audio on the parent loops for as long as the content stays found.
                transform.parent.audio.loop = true;
                transform.parent.audio.Play();
                sound_onClick = true;
            }

            // The pose is zeroed only when the last content shown was a different one; if
            // preScriptNum already equals ContentID, a re-sighting keeps the current position and
            // rotation.
            if (!bFoundMarker && checkMarkerScript.preScriptNum != ContentID)
            {
                transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                bFoundMarker = true;
                checkMarkerScript.preScriptNum = ContentID;
            }

            // Runs before the switch, so a click or replay this frame changes PlayIndex and
            // PlayStart before they are read.
            CheckMenuState();

            switch (PlayIndex)
            {
                case (int)PlayIndexPart.PLAY_INDEX_WAIT:
                    // On the first frame in WAIT, clip 0 plays once with the entrance, and wait is
                    // queued to crossfade in over 1 second after enter completes.
                    if (!PlayStart)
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

                    // Once clip 0 has ended and wait has taken over, clip 1 loops as the idle
                    // sound.
                    if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT))
                    {
                        transform.audio.loop = true;
                        transform.audio.clip = (AudioClip)audioClips[1];
                        transform.audio.Play();
                    }
                    break;

                case (int)PlayIndexPart.PLAY_INDEX_ROAR:
                    // After a roar click, CheckMenuState has cleared PlayStart and stopped audio,
                    // so the else branch starts the roar and clip 3. Later frames stay in the else
                    // branch while clip 3 plays. When it ends, this branch returns to WAIT with
                    // PlayStart still true, so the entrance does not replay, and clip 1 plays once
                    // before the WAIT case loops it.
                    if (PlayStart && !transform.audio.isPlaying)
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
                        if (!PlayStart)
                        { 
                            animation.CrossFade(ANI_ROAR , 1.0f);
                            animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers);
                            PlayStart = true;
                        }

                        if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ROAR))
                        {
                            transform.audio.loop = false;
                            transform.audio.clip = (AudioClip)audioClips[3];
                            transform.audio.Play();
                        }

                        if (PlayStart && !transform.animation.IsPlaying(ANI_ROAR))
                        {
                            // Clearing roar makes the next click pick WALK unless eat_1 is set.
                            bScript.roar = false;
                        }

                    }
                    break;

                case (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT:
                    // Follows the roar pattern with the eat animation and clip 4, returning to
                    // WAIT once the sound ends.
                    if (PlayStart && !transform.audio.isPlaying)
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
                        if (!PlayStart)
                        {
                            animation.CrossFade(ANI_EAT_MEAT, 1.0f);
                            animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers);
                            PlayStart = true;
                        }

                        if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_EAT_MEAT))
                        {
                            transform.audio.loop = false;
                            transform.audio.clip = (AudioClip)audioClips[4];
                            transform.audio.Play();
                        }

                        if (PlayStart && !transform.animation.IsPlaying(ANI_EAT_MEAT))
                        {
                            // Clearing eat_1 lets the next click fall through to roar or WALK.
                            bScript.eat_1 = false;
                        }
                    }
                    break;

                default:
                    break;
            }
            
        }
        else
        {
            // Marker gone: the next sighting returns to wait with PlayStart cleared, so the
            // entrance and the idle start again.
            PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
            PlayStart = false;
            bFoundMarker = false;
            transform.animation.Stop();
            transform.audio.Stop();
            // The parent's background audio stops too; sound_onClick is cleared below so it
            // restarts on the next sighting.
            transform.parent.audio.Stop();

            sound_onClick = false;
        }
	}

    /// <summary>
    /// A pending click takes precedence over replay; replay is handled only on a frame with no
    /// click.
    /// </summary>
    private void CheckMenuState()
    {
        GameObject goGUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript bScript = goGUI.GetComponent<BasebuttonScript>();

        GameObject goGUIexit = GameObject.FindGameObjectWithTag("GUI_event");
        Help_ExitScript esScript = goGUIexit.GetComponent<Help_ExitScript>();

        // Clicking the state that is already active leaves PlayStart alone, so that state does not
        // restart. For example, with PlayIndex at ROAR and roar still set, a click yields ROAR
        // again and nothing resets.
        int nPrevPlayIndex = PlayIndex;

        if (bScript.onclick) // PlayIndex 갱신
        {
            // eat_1 is checked before roar, so with both set the choice is EAT_MEAT. With walk
            // false, PlayIndex is kept but the click is still consumed.
            if (bScript.walk == true)
            {
                if (bScript.eat_1 == true) {  PlayIndex = (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT; }

                else if (bScript.roar == true) {  PlayIndex = (int) PlayIndexPart.PLAY_INDEX_ROAR; }

                else { PlayIndex = (int) PlayIndexPart.PLAY_INDEX_WALK; }
            }

            if(nPrevPlayIndex != PlayIndex)
            {
                PlayStart = false;
                transform.audio.Stop();
            }

            bScript.onclick = false;
        }

        else if(esScript.replay_onclick)
        {
            // Replay zeroes the pose and replays the entrance with clip 0, queuing wait after it.
            // It then clears every button choice so a stale roar or eat is not picked up;
            // PlayStart keeps its value.
            transform.audio.Stop();
            transform.animation.Stop();

            transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

            transform.animation.Play(ANI_ENTER);
            transform.audio.loop = false;
            transform.audio.clip = (AudioClip)audioClips[0];
            transform.audio.Play();
            // Uses CrossFadeQueued's default fade length and queue mode, not the 1 second
            // crossfade used elsewhere.
            transform.animation.CrossFadeQueued(ANI_WAIT);

            PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;

            bScript.onclick = false;
            bScript.walk = true;
            bScript.roar = false;
            bScript.eat_1 = false;
            bScript.walk_onClick = false;
            esScript.replay_onclick = false;
            JoyScript.defaultAngle = true;
            checkMarkerScript.bShowContent = false;
        }
    }

    /// <summary>
    /// Called only from the first-sighting check in Update; it leaves PlayIndex and PlayStart
    /// unchanged.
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
