/*
 * Drives one tracked content object's enter, wait, roar and eat actions with matching clips. Each
 * frame, Update reads the tracker checker and the button panel by tag. It plays enter once per
 * ContentID on first showing, and runs the rest only while this ContentID is the found one. In
 * that state, CheckMenuState converts button clicks or a replay request into PlayIndex and
 * PlayStart, and the switch plays the matching branch. When the marker is lost, sound and
 * animation stop and the state resets for the next sighting.
 */
using UnityEngine;

public class GlobalScript_18 : MonoBehaviour
{
    /// <summary>
    /// Values taken by PlayIndex. Only 0, 2 and 3 have cases in Update; the value 1 that
    /// CheckMenuState can pick lands in default and plays nothing.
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
    /// Action index chosen by CheckMenuState. The one-shot branches and the lost-marker branch
    /// reset it to 0.
    /// </summary>
    public int PlayIndex;
    /// <summary>
    /// Marks that the current branch has started its animation. A PlayIndex change clears it so the
    /// next branch starts from its first frame.
    /// </summary>
    public bool PlayStart;
    private GameObject JoyObj;
    private JoyStickScript JoyScript;
    private bool bShowContent;

    /// <summary>
    /// Cast entries 0, 1, 3 and 4 go with enter, wait, roar and eat. LoadAll's order decides which
    /// asset is which, and fewer than five assets make these reads throw.
    /// </summary>
    private Object[] audioClips;
    /// <summary>
    /// Indexes bStart as ContentID - 1, so it must be at least 1 and within that array.
    /// </summary>
    public int ContentID;
    public string audio_path;
    private AnimationState state;

    /// <summary>
    /// True once the pose has been zeroed for this sighting; the lost-marker branch clears it.
    /// </summary>
    private bool bFoundMarker;
    /// <summary>
    /// Ensures the parent's looping sound starts once per sighting.
    /// </summary>
    private bool sound_onClick = false;


    private readonly string ANI_ENTER = "enter";
    private readonly string ANI_WAIT = "wait";
    private readonly string ANI_WALK = "walk";
    private readonly string ANI_ROAR = "roar";
    private readonly string ANI_EAT_MEAT = "eat";

    /// <summary>
    /// Cleared the first time the wait branch starts.
    /// </summary>
    public bool initFlag = true;

    // Use this for initialization
    void Start()
    {
        ValueInit();
    }

    /// <summary>
    /// Needed before Update: it supplies JoyScript for replay and the clips each branch casts. A
    /// missing JoyStick tag makes the lookup throw.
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
    /// One-shot wrap modes let enter, roar and eat end and yield to the queued wait; wait and walk
    /// repeat.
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
        // Looked up every frame, so these tagged objects must stay present while this runs.
        GameObject baseGUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript basebuttonsc = baseGUI.GetComponent<BasebuttonScript>();

        checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

        // Plays enter once per ContentID, tracked in the tracker's shared bStart array. Only
        // IsShowing is tested, not which content was found.
        if (checkMarkerScript.IsShowing() && !(checkMarkerScript.bStart [ContentID - 1]))
        {
            // CheckMenuState ignores clicks unless walk is true.
            basebuttonsc.walk = true;
            StartEnterAni();
            checkMarkerScript.bStart [ContentID - 1] = true;
        }

        // The branches below run only while this object's ContentID is the found one; otherwise
        // the else branch stops everything.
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

                    // Starts enter with clip 0, then fades wait in over 1 second once enter
                    // completes.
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

                    // Loops clip 1 whenever the sound has gone silent while wait plays, as happens
                    // right after clip 0 ends.
                    if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT))
                    {
                        transform.audio.loop = true;
                        transform.audio.clip = (AudioClip)audioClips[1];
                        transform.audio.Play();
                    }
                    break;

                case (int)PlayIndexPart.PLAY_INDEX_ROAR: //=2 ...Roar...

                    // Roar ends when its sound ends: return to 0 and play clip 1 once. PlayStart
                    // stays true, so enter is not replayed, and the wait branch then loops clip 1.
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
                            // Fades roar in over 1 second and queues wait after it.
                            animation.CrossFade(ANI_ROAR, 1.0f);
                            animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
                            PlayStart = true;
                        }

                        // Plays clip 3 while roar runs and no sound plays.
                        if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ROAR))
                        {
                            transform.audio.loop = false;
                            transform.audio.clip = (AudioClip)audioClips[3];
                            transform.audio.Play();
                        }

                        // Clears the roar flag once the roar animation has stopped, so the next
                        // click falls back to walk.
                        if (PlayStart && !transform.animation.IsPlaying(ANI_ROAR))
                        {
                            basebuttonsc.roar = false;
                        }
                    }
                    break;
                case (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT: //=3 ...EAT MEAT...

                    // Unlike roar, eat ends purely on its sound. When clip 4 finishes, it returns
                    // to 0, plays clip 1 once, and clears eat_1 here.
                    if (PlayStart && !transform.audio.isPlaying)
                    {
                        transform.audio.Stop();
                        PlayIndex = 0;
                        state = animation[ANI_WAIT];
                        transform.audio.loop = false;
                        transform.audio.clip = (AudioClip)audioClips[1];
                        transform.audio.Play();

                        basebuttonsc.eat_1 = false;
                    }
                    else
                    {
                        // Starts the eat fade and clip 4 in the same step, so the sound does not
                        // wait for the animation. Wait is then queued behind eat.
                        if (!PlayStart)
                        {
                            animation.CrossFade(ANI_EAT_MEAT, 1.0f);
                            transform.audio.loop = false;
                            transform.audio.clip = (AudioClip)audioClips[4];
                            transform.audio.Play();
                            animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
                            PlayStart = true;
                            Debug.Log("MEAT 2 UGLOG PlayIndex : "+PlayStart+" PlayIndex "+PlayIndex);

                        }
                    }
                    break;
                default:
                    break;
            }


        }
        else
        {
            // Lost marker: the next sighting starts again from the wait branch, with enter and
            // clip 0. The bStart entries stay set.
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
    /// A click takes precedence over replay. With walk true, eat_1 gives 3, roar gives 2, and
    /// otherwise 1. Example: from 2, a click with eat_1 set gives 3, which differs, so PlayStart
    /// clears and the roar sound stops.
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

            // Repeating the current action does not restart it.
            if (preIndex != PlayIndex)
            {
                PlayStart = false;
                transform.audio.Stop();
            }

            // The click is consumed here so it acts once.
            basebuttonsc.onclick = false;

        }
        else if (helpesc.replay_onclick)
        {
            // Replay stops everything, zeroes the pose, and plays enter with clip 0 and a
            // default-fade wait. It then restores the buttons to walk on and roar, eat_1 and
            // walk_onClick off.
            transform.audio.Stop();
            transform.animation.Stop();

            transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

            transform.animation.Play(ANI_ENTER);
            transform.audio.loop = false;
            transform.audio.clip = (AudioClip)audioClips[0];
            transform.audio.Play();
            transform.animation.CrossFadeQueued(ANI_WAIT);


            // PlayStart is untouched. If it is already true, the wait branch will not play enter
            // again and only loops clip 1 after clip 0.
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
    /// The enter sequence used on first showing. PlayStart is not changed here.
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
