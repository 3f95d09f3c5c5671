/*
 * Plays one tracked content object's animations and sounds according to marker tracking and GUI
 * button flags, checked every frame. Start fixes wrap modes and loads clips from Resources under
 * audio_path. The first sighting of ContentID sets PlayIndex to ENTER. While the marker shows and
 * the content is found, CheckMenuState converts a click or a replay into a PlayIndex, and a switch
 * runs ENTER, WAIT or ROAR. ENTER passes control to WAIT when the entrance stops and ROAR goes
 * back to WAIT when its sound ends, with PlayStart recording that a state's first-entry setup has
 * run.
 */
using UnityEngine;

public class GlobalScript_32 : MonoBehaviour {

    /// <summary>
    /// Stored in PlayIndex as ints: ENTER 0, WAIT 1, WALK 2, ROAR 3, EAT_MEAT 4. Update's switch
    /// has cases only for ENTER, WAIT and ROAR; other values fall to default.
    /// </summary>
    enum PlayIndexPart
    {
        PLAY_INDEX_ENTER,
        PLAY_INDEX_WAIT,
        PLAY_INDEX_WALK,
        PLAY_INDEX_ROAR,
        PLAY_INDEX_EAT_MEAT,
    };

    CheckMarkerScript checkMarkerScript;

    // true 일때 첫생성, false 일때 생성 X
    public bool initFlag = true;
    /// <summary>
    /// Read by Update's switch and written there, by CheckMenuState, and by the first-sighting
    /// check.
    /// </summary>
    public int PlayIndex;
    /// <summary>
    /// False means the current state's first-entry block has not run. ENTER clears it when passing
    /// to WAIT so that WAIT's block runs, and a click that changes PlayIndex clears it too.
    /// </summary>
    public bool PlayStart;
    GameObject JoyObj;
    JoyStickScript JoyScript;

    // showcontent 관련
    bool bShowContent;
    /// <summary>
    /// Positions 0, 1 and 3 of the LoadAll result are cast to AudioClip and played, so the order of
    /// assets under audio_path determines each state's sound.
    /// </summary>
    Object []audioClips;

    /// <summary>
    /// Must be at least 1, since bStart is indexed with ContentID - 1.
    /// </summary>
    public int ContentID;
    public string audio_path;
    AnimationState state;
    bool bFoundMarker;

    /// <summary>
    /// Stops the parent's looping Play from being repeated every frame; reset when the marker is
    /// lost.
    /// </summary>
    bool sound_onClick;

    readonly string ANI_ENTER = "enter";
    readonly string ANI_WAIT = "wait";
    readonly string ANI_WALK = "walk";
    readonly string ANI_ROAR = "roar";

	void Start () {
        ValueInit();
    }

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
    /// wait plays once here, which is why the WAIT case restarts it whenever no named clip is
    /// playing.
    /// </summary>
    private void SetAnimationPlayMode()
    {
        transform.animation[ANI_ENTER].wrapMode = WrapMode.Once;
        transform.animation[ANI_WAIT].wrapMode = WrapMode.Once;
        transform.animation[ANI_WALK].wrapMode = WrapMode.Loop;
        transform.animation[ANI_ROAR].wrapMode = WrapMode.Once;

        transform.animation.Stop();
    }

    private void GetAudioClips()
    {
        audioClips = new Object[5];
        audioClips = Resources.LoadAll(audio_path);

        transform.audio.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        GameObject goGUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript bScript = goGUI.GetComponent<BasebuttonScript>();

        checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

        // Requires both showing and found. It plays the entrance and sets ENTER without changing
        // PlayStart; if PlayStart is already true, the ENTER case does not play again and waits
        // for enter to stop.
        if (checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID) && !checkMarkerScript.bStart[ContentID - 1]) 
        { 
            bScript.walk = true;
            transform.animation.Play(ANI_ENTER);
            PlayIndex = (int)PlayIndexPart.PLAY_INDEX_ENTER;
            checkMarkerScript.bStart[ContentID - 1] = true; 
        }

        if (checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID))
        {
            if (!sound_onClick) 
            {
                transform.parent.audio.loop = true;
                transform.parent.audio.Play();
                sound_onClick = true;
            }

            // The pose is zeroed only when the previous content was a different one; re-finding
            // the same content keeps its position.
            if (!bFoundMarker && checkMarkerScript.preScriptNum != ContentID)
            {
                transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                bFoundMarker = true;
                checkMarkerScript.preScriptNum = ContentID;
            }

            // Runs ahead of the switch, so this frame's click changes PlayIndex and PlayStart
            // before they are used.
            CheckMenuState();

            switch (PlayIndex)
            {
                // Trace: the first frame plays enter, and clip 0 starts while it plays. When enter
                // stops, PlayStart goes false and PlayIndex goes to WAIT, so WAIT's first-entry
                // block runs next frame.
                case (int)PlayIndexPart.PLAY_INDEX_ENTER:
                    if (!PlayStart) // false 일때 진입, true일때 return
                    {
                        PlayStart = true;
                        initFlag = false;
                        state = animation[ANI_WAIT];
                        transform.animation.Play(ANI_ENTER);
                    }

                    if (PlayStart && !transform.animation.IsPlaying(ANI_ENTER))
                    {
                        PlayStart = false;
                        PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
                    }


                    // Clip 0 is not looped and starts again only if it ends while enter still
                    // plays.
                    if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ENTER))
                    {
                        transform.audio.loop = false;
                        transform.audio.clip = (AudioClip)audioClips[0];
                        transform.audio.Play();
                    }
                    break;

                case (int)PlayIndexPart.PLAY_INDEX_WAIT:
                    // Entering WAIT stops the entrance sound and starts wait immediately with a 1
                    // second crossfade that stops other clips on the layer.
                    if (!PlayStart)
                    {
                        PlayStart = true;
                        

                        transform.audio.Stop();
                        transform.animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.PlayNow, PlayMode.StopSameLayer);
                    }

                    // wait is a Once clip, so it is restarted whenever none of the four named
                    // clips plays; this keeps the idle going.
                    if (!transform.animation.IsPlaying(ANI_ENTER) && !transform.animation.IsPlaying(ANI_WAIT) && !transform.animation.IsPlaying(ANI_ROAR) && !transform.animation.IsPlaying(ANI_WALK))
                    {
                        transform.animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.PlayNow, PlayMode.StopSameLayer);
                    }

                    // Clip 1 restarts each time it finishes while wait is playing.
                    if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT))
                    {
                        transform.audio.loop = false;
                        transform.audio.clip = (AudioClip)audioClips[1];
                        transform.audio.Play();
                    }
                    break;

                case (int)PlayIndexPart.PLAY_INDEX_ROAR:
                    // After a roar click, PlayStart is false and audio stopped, so the else branch
                    // starts the roar and clip 3. Once clip 3 finishes, this branch goes back to
                    // WAIT with PlayStart still true, skipping WAIT's first-entry block and
                    // playing clip 1.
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

                        if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ROAR))
                        {
                            transform.audio.loop = false;
                            transform.audio.clip = (AudioClip)audioClips[3];
                            transform.audio.Play();
                        }

                        if(PlayStart && !transform.animation.IsPlaying(ANI_ROAR))
                        {
                            // Clearing roar means the next click picks WALK unless eat_1 is set.
                            bScript.roar = false;
                        }

                        Debug.Log("StateCheck " + PlayStart + " ********   ROAR   ********");
                    }
                    break;

                default:
                    break;
            }
            
        }
        else
        {
            // When the marker is lost, all sound stops and sound_onClick is reset so the parent's
            // background audio restarts on the next sighting.
            PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
            bFoundMarker = false;
            transform.animation.Stop();
            transform.audio.Stop();
            transform.parent.audio.Stop();
            sound_onClick = false;
        }
	}

    /// <summary>
    /// A pending click wins over replay; replay is handled only on a frame without a click.
    /// </summary>
    private void CheckMenuState()
    {
        GameObject goGUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript bScript = goGUI.GetComponent<BasebuttonScript>();

        GameObject goGUIexit = GameObject.FindGameObjectWithTag("GUI_event");
        Help_ExitScript esScript = goGUIexit.GetComponent<Help_ExitScript>();

        // A click on the state already active does not clear PlayStart, so that state keeps
        // running.
        int nPrevPlayIndex = PlayIndex;

        if (bScript.onclick) // PlayIndex 갱신
        {
            if (bScript.walk == true)
            {
                // eat_1 wins over roar, so with both set PlayIndex becomes EAT_MEAT (4), which has
                // no switch case. With walk false, PlayIndex stays but the click is still
                // consumed.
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
            // Replay zeroes the pose and plays the entrance with clip 0, keeping PlayIndex. In
            // WAIT, the restart check in Update sees enter playing and waits for it to end before
            // starting wait again.
            transform.audio.Stop();
            transform.animation.Stop();

            transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

            transform.animation.Play(ANI_ENTER);
            transform.audio.loop = false;
            transform.audio.clip = (AudioClip)audioClips[0];
            transform.audio.Play();
            if (PlayStart && !transform.animation.IsPlaying(ANI_ENTER))
            {
                PlayStart = false;
                PlayIndex = (int)PlayIndexPart.PLAY_INDEX_WAIT;
            }
            Debug.Log("StateCheck " + PlayStart + " ********   Replay   ********");

            // All button choices are reset so no stale roar or eat carries over after the replay.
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
}
