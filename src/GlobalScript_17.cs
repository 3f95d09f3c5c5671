/*
 * Runs the animation and sound for one piece of content each frame, and only while the tracker
 * reports it as found. Update looks up the button panel and the tracker checker by tag. On the
 * first showing of a ContentID it plays the enter sequence. While this content is the found one,
 * it starts the parent's looping sound, resets the local pose, lets CheckMenuState turn button
 * flags into PlayIndex, and runs the branch for that index. Losing the marker stops everything so
 * the next sighting starts over. Start must run first, because it loads the clips and the joystick
 * script the other methods use.
 */
using UnityEngine;

public class GlobalScript_17 : MonoBehaviour
{
    /// <summary>
    /// PlayIndex values. The switch in Update handles 0, 2 and 3. CheckMenuState can also set 1
    /// (walk on, with eat_1 and roar off), which reaches the default branch and starts nothing.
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
    /// Current action. CheckMenuState sets it from the buttons, and Update puts it back to 0 when a
    /// one-shot action's sound ends or the marker is lost.
    /// </summary>
    public int PlayIndex;
    /// <summary>
    /// False means the current branch has not started its animation yet. Each branch sets it true
    /// on its first frame, and a PlayIndex change in CheckMenuState clears it so the new branch
    /// starts fresh.
    /// </summary>
    public bool PlayStart;
    private GameObject JoyObj;
    private JoyStickScript JoyScript;
    private bool bShowContent;

    /// <summary>
    /// Entries 0, 1, 3 and 4 are cast to AudioClip and played with enter, wait, roar and eat, in
    /// the order LoadAll returns them. The folder must therefore yield at least five clip assets.
    /// </summary>
    private Object[] audioClips;
    /// <summary>
    /// Used as a 1-based index: Update reads checkMarkerScript.bStart[ContentID - 1], so 0, or a
    /// value past that array, throws.
    /// </summary>
    public int ContentID;
    public string audio_path;
    private AnimationState state;

    /// <summary>
    /// Set once the pose has been reset on a sighting, and cleared when the marker is lost so the
    /// next sighting can reset it again.
    /// </summary>
    private bool bFoundMarker;
    /// <summary>
    /// Keeps the parent's looping sound from being restarted every frame; the lost-marker branch
    /// clears it.
    /// </summary>
    private bool sound_onClick = false;


    private readonly string ANI_ENTER = "enter";
    private readonly string ANI_WAIT = "wait";
    private readonly string ANI_WALK = "walk";
    private readonly string ANI_ROAR = "roar";
    private readonly string ANI_EAT_MEAT = "eat";

    /// <summary>
    /// Starts true and turns false when the wait branch first starts.
    /// </summary>
    public bool initFlag = true;

    // Use this for initialization
    void Start()
    {
        ValueInit();
    }

    /// <summary>
    /// Must run before Update. JoyScript is needed by replay, and every branch indexes audioClips;
    /// the tag lookup throws if no object carries the JoyStick tag.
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
    /// Enter, roar and eat play once, so they finish and hand over to the wait clip queued behind
    /// them; wait and walk loop. Stop leaves the model still until Update starts it.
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
        // These tag lookups run every frame, so the tagged GUI and tracker objects must exist for
        // as long as this runs, or the chained GetComponent calls throw.
        GameObject baseGUI = GameObject.FindGameObjectWithTag("GUI_base");
        BasebuttonScript basebuttonsc = baseGUI.GetComponent<BasebuttonScript>();

        checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

        // First showing of this ContentID: play enter and record it in the shared bStart array, so
        // later sightings skip this block. The test checks only IsShowing, not which content was
        // found.
        if (checkMarkerScript.IsShowing() && !(checkMarkerScript.bStart [ContentID - 1]))
        {
            // CheckMenuState only maps a click to an action while walk is true, so this enables
            // the buttons for this content.
            basebuttonsc.walk = true;
            StartEnterAni();
            checkMarkerScript.bStart [ContentID - 1] = true;
        }

        // Everything below needs this object's ContentID to be the found one; any other case falls
        // to the else branch that stops it.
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

                    // First frame of wait: play enter with clip 0 once, and queue wait to fade in
                    // over 1 second after enter completes.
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

                    // Fires each time the sound is silent while wait plays. After one-shot clip 0
                    // ends, this switches to clip 1 on loop.
                    if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT))
                    {
                        transform.audio.loop = true;
                        transform.audio.clip = (AudioClip)audioClips[1];
                        transform.audio.Play();
                    }
                    break;			
                
                case (int)PlayIndexPart.PLAY_INDEX_ROAR: //=2 ...Roar...

                    // The roar lasts as long as its sound. On the first silent frame after
                    // starting, it returns to PlayIndex 0 and plays clip 1 once. PlayStart stays
                    // true, so the wait branch skips enter and later loops clip 1.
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
                            // Fades roar in over 1 second and queues wait behind it, so the
                            // animation returns to wait by itself.
                            animation.CrossFade(ANI_ROAR, 1.0f);
                            animation.CrossFadeQueued(ANI_WAIT, 1.0f, QueueMode.CompleteOthers, PlayMode.StopSameLayer);
                            PlayStart = true;
                        }

                        // Plays clip 3 once, while roar runs and nothing else sounds.
                        if (!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_ROAR))
                        {
                            transform.audio.loop = false;
                            transform.audio.clip = (AudioClip)audioClips[3];
                            transform.audio.Play();
                        }

                        // Clears the roar button flag once roar stops, so the next click picks
                        // walk again unless roar is set anew.
                        if (PlayStart && !transform.animation.IsPlaying(ANI_ROAR))
                        {
                            basebuttonsc.roar = false;
                        }
                    }
                    break;
                // Same pattern as roar: eat with clip 4, and eat_1 is cleared when the eat
                // animation stops.
                case (int)PlayIndexPart.PLAY_INDEX_EAT_MEAT: //=3 ...EAT MEAT...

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
            // Marker lost: back to the wait branch with PlayStart false, so the next sighting
            // replays enter. The bStart entries stay set, so the first-showing block does not run
            // again.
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
    /// Turns GUI flags into PlayIndex, and a pending click wins over replay. With walk true, eat_1
    /// beats roar, and otherwise 1 is chosen. Example: onclick, walk and roar set with eat_1 clear
    /// gives 2; coming from 0, that clears PlayStart and stops the sound.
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

            // Only a real change restarts the branch; clicking the current action again leaves it
            // running.
            if (preIndex != PlayIndex)
            {
                PlayStart = false;
                transform.audio.Stop();
            }

            // Consumes the click, so it is handled once.
            basebuttonsc.onclick = false;

        }
        else if (helpesc.replay_onclick)
        {
            // Replay restarts enter with clip 0 at the local origin and queues wait with the
            // default fade. It then resets the buttons to walk on and roar, eat_1 and walk_onClick
            // off.
            transform.audio.Stop();
            transform.animation.Stop();

            transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
            transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

            transform.animation.Play(ANI_ENTER);
            transform.audio.loop = false;
            transform.audio.clip = (AudioClip)audioClips[0];
            transform.audio.Play();
            transform.animation.CrossFadeQueued(ANI_WAIT);


            // PlayStart is left as it was. If it is true, the wait branch skips its own start and
            // later loops clip 1 after clip 0 ends.
            PlayIndex = 0;
            basebuttonsc.onclick = false;
            basebuttonsc.walk = true;
            basebuttonsc.roar = false;
            basebuttonsc.eat_1 = false;
            basebuttonsc.walk_onClick = false;
            helpesc.replay_onclick = false;
            JoyScript.defaultAngle = true;
            // Uses the tracker instance Update fetched this frame.
            checkMarkerScript.bShowContent = false;


        }

    }

    /// <summary>
    /// The enter start used on a ContentID's first showing. It leaves PlayStart alone, so the wait
    /// branch may still run its own start on the first found frame.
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
