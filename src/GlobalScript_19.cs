/*
 * Plays the enter, wait, roar and eat sequences for one marker content, switching them by GUI
 * button flags. Update gets the tracker checker and button panel by tag each frame and plays enter
 * once per ContentID on first showing. While this ContentID is found, it starts the parent's loop
 * sound, resets the pose when other content was shown last, and calls CheckMenuState to choose
 * PlayIndex. It then runs the matching switch branch. Losing the marker resets PlayIndex,
 * PlayStart and the sounds.
 */
using UnityEngine;

public class GlobalScript_19 : MonoBehaviour
{
    /// <summary>
    /// PlayIndex values. Cases exist for 0, 2 and 3, while 1, which CheckMenuState picks for walk
    /// alone, hits the empty default.
    /// </summary>
    private enum PlayIndexPart
    {
        PLAY_INDEX_WAIT = 0,
        PLAY_INDEX_WALK = 1,
        PLAY_INDEX_ROAR = 2,
        PLAY_INDEX_EAT_MEAT
    } ;

    private CheckMarkerScript checkMarkerScript;
    /// <summary>
    /// Chosen by CheckMenuState and set back to 0 by the one-shot branches once their sound ends,
    /// or by the lost-marker branch.
    /// </summary>
    public int PlayIndex;
    /// <summary>
    /// False until the current branch's first frame has started its animation. CheckMenuState
    /// clears it on any PlayIndex change.
    /// </summary>
    public bool PlayStart;
    private GameObject JoyObj;
    private JoyStickScript JoyScript;
    private bool bShowContent;

    /// <summary>
    /// Entries 0, 1, 3 and 4 are cast to AudioClip for enter, wait, roar and eat. The LoadAll order
    /// assigns them, and at least five assets must load.
    /// </summary>
    private Object[] audioClips;
    /// <summary>
    /// Read as bStart[ContentID - 1], so a value of 0, or one beyond bStart's length, throws.
    /// </summary>
    public int ContentID;
    public string audio_path;
    private AnimationState state;

    /// <summary>
    /// Keeps the pose reset to once per sighting.
    /// </summary>
    private bool bFoundMarker;
    /// <summary>
    /// Prevents the parent's loop sound from restarting each frame; the lost-marker branch clears
    /// it.
    /// </summary>
    private bool sound_onClick = false;


    private readonly string ANI_ENTER = "enter";
    private readonly string ANI_WAIT = "wait";
    private readonly string ANI_WALK = "walk";
    private readonly string ANI_ROAR = "roar";
    private readonly string ANI_EAT_MEAT = "eat";

    /// <summary>
    /// Turns false when the wait branch starts for the first time.
    /// </summary>
    public bool initFlag = true;

    // Use this for initialization
    void Start()
    {
        ValueInit();
    }

    /// <summary>
    /// Must run before Update, because replay uses JoyScript and every branch reads audioClips.
    /// </summary>
    void ValueInit()
    {
        JoyObj = GameObject.FindGameObjectWithTag("JoyStick");
        JoyScript = JoyObj.GetComponent<JoyStickScript>();

        PlayIndex = 0;
        PlayStart = false;

        SetAnimationPlayMode();
        GetAudioClips();

        state = animation[ANI_WAIT];
    }

    /// <summary>
    /// Enter, roar and eat end after one pass so that the queued wait can follow; wait and walk
    /// loop.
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

    void GetAudioClips()
    {
        audioClips = new Object[5];
        audioClips = Resources.LoadAll(audio_path);
        transform.audio.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        // Fetched every frame, so a missing tagged object makes the chained GetComponent call
        // throw.
        GameObject baseGUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript basebuttonsc = baseGUI.GetComponent<BasebuttonScript>();

        checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

        // Runs enter once per ContentID, the first time the marker shows, and marks it in the
        // shared bStart array.
        if (checkMarkerScript.IsShowing() && !(checkMarkerScript.bStart [ContentID - 1]))
        {
            // Enables CheckMenuState's button mapping, which requires walk.
            basebuttonsc.walk = true;
            StartEnterAni();
            checkMarkerScript.bStart [ContentID - 1] = true;
        }

        // Only the found content runs the branches below; all other cases fall to the reset in the
        // else branch.
        if (checkMarkerScript.IsShowing() && checkMarkerScript.GetFoundContentID(ContentID))
        {
            //------------------------------------------------------
            //Start loop sound only once
            if (!sound_onClick)
            {
                transform.parent.audio.loop = true;
                transform.parent.audio.Play();
                sound_onClick = true;
            }
            //------------------------------------------------------

            //------------------------------------------------------
            // the part for repostioning marker	
            if (!bFoundMarker && checkMarkerScript.preScriptNum != ContentID)
            {
                transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

                bFoundMarker = true;
                checkMarkerScript.preScriptNum = ContentID;
            }
            //------------------------------------------------------
            CheckMenuState();
            switch (PlayIndex)
            {
                case (int)PlayIndexPart.PLAY_INDEX_WAIT: // =0 wait state

                    // First wait frame: enter with clip 0 once, then wait fades in over 1 second
                    // after enter ends.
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

                    // Once clip 0 has finished and wait is playing, this starts clip 1 on loop.
                    if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT))
                    {
                        transform.audio.loop = true;
                        transform.audio.clip = (AudioClip)audioClips[1];
                        transform.audio.Play();
                    }
                    break;			

                case (int)PlayIndexPart.PLAY_INDEX_ROAR: //=2 ...Roar...

                    // Ends the roar on its first silent frame after starting: back to 0 with clip
                    // 1 once. PlayStart stays true, so the wait branch does not replay enter.
                    if (PlayStart && !transform.audio.isPlaying)
                    {
                        transform.audio.Stop();
                        PlayIndex = 0;
                        state = animation[ANI_WAIT];
                        transform.audio.loop = false;
                        transform.audio.clip = (AudioClip)audioClips[1];
                        transform.audio.Play();
                    }
                    else
                    {
                        if (!PlayStart)
                        {
                            // Roar fades in over 1 second, with wait queued to follow it.
                            animation.CrossFade(ANI_ROAR, 1.0f);
                            animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
                            PlayStart = true;
                        }

                        // Clip 3 plays once, while roar runs and nothing else sounds.
                        if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ROAR))
                        {
                            transform.audio.loop = false;
                            transform.audio.clip = (AudioClip)audioClips[3];
                            transform.audio.Play();
                        }

                        // After roar stops, the roar flag clears, so a later click picks walk
                        // unless roar is set again.
                        if (PlayStart && !transform.animation.IsPlaying(ANI_ROAR))
                        {
                            basebuttonsc.roar = false;
                        }
                    }
                    break;
                case (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT: //=3 ...EAT MEAT...

                    // Same flow as roar, using eat, clip 4 and eat_1.
                    if (PlayStart && !transform.audio.isPlaying)
                    {
                        transform.audio.Stop();
                        PlayIndex = 0;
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
                            animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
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
                            basebuttonsc.eat_1 = false;
                        }
                    }
                    break;
                default:
                    break;
            }


        }
        else
        {
            // Marker lost: the next sighting begins again at the wait branch with enter. The
            // bStart entries are kept.
            PlayIndex = 0;
            PlayStart = false;
            bFoundMarker = false;

            transform.animation.Stop();
            transform.audio.Stop();

            transform.parent.audio.Stop();
            sound_onClick = false;
        }
    }

    /// <summary>
    /// A click beats replay. With walk on, eat_1 beats roar, and otherwise walk gives 1. Example:
    /// from 0, with roar set and eat_1 clear, PlayIndex becomes 2, PlayStart clears and the sound
    /// stops.
    /// </summary>
    void CheckMenuState()
    {
        GameObject baseGUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript basebuttonsc = baseGUI.GetComponent<BasebuttonScript>();

        GameObject eventGUI = GameObject.FindGameObjectWithTag("GUI_event");
        Help_ExitScript helpesc = eventGUI.GetComponent<Help_ExitScript>();

        int preIndex = PlayIndex;

        if (basebuttonsc.onclick)
        {
            if (basebuttonsc.walk)
            {
                if (basebuttonsc.eat_1)
                {
                    PlayIndex = 3;
                }
                else if (basebuttonsc.roar)
                {
                    PlayIndex = 2;
                }
                else
                {
                    PlayIndex = 1;
                }
            }

            // Restarts the branch only when the index actually changes.
            if (preIndex != PlayIndex)
            {
                PlayStart = false;
                transform.audio.Stop();
            }

            // Clears the click so it is handled once.
            basebuttonsc.onclick = false;

        }
        else if (helpesc.replay_onclick)
        {
            // Replay stops everything, zeroes the pose, and replays enter with clip 0 and a
            // default-fade wait. It then resets the buttons to walk on and the other actions off.
            transform.audio.Stop();
            transform.animation.Stop();

            transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

            transform.animation.Play(ANI_ENTER);
            transform.audio.loop = false;
            transform.audio.clip = (AudioClip)audioClips[0];
            transform.audio.Play();
            transform.animation.CrossFadeQueued(ANI_WAIT);


            // PlayStart stays as it was. If it is true, the wait branch skips enter and only loops
            // clip 1 after clip 0.
            PlayIndex = 0;
            basebuttonsc.onclick = false;
            basebuttonsc.walk = true;
            basebuttonsc.roar = false;
            basebuttonsc.eat_1 = false;
            basebuttonsc.walk_onClick = false;
            helpesc.replay_onclick = false;
            JoyScript.defaultAngle = true;
            checkMarkerScript.bShowContent = false;


        }

    }

    /// <summary>
    /// Enter sequence for a ContentID's first showing. It leaves PlayStart unchanged.
    /// </summary>
    void StartEnterAni()
    {
        transform.audio.loop = false;
        transform.audio.clip = (AudioClip)audioClips[0];
        transform.audio.Play();
        transform.animation.Play(ANI_ENTER);
        animation.CrossFadeQueued (ANI_WAIT, 1.0f, QueueMode.CompleteOthers);
    }
}
