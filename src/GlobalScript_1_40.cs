using UnityEngine;

public class GlobalScript_1_40 : MonoBehaviour {
	private enum PlayIndexPart
	{
		PLAY_INDEX_WAIT = 0,
		PLAY_INDEX_THREAT,
		PLAY_INDEX_PLAY,
		PLAY_INDEX_EVENT,
		PLAY_INDEX_HABITAT,
	}
	
	public int		PlayIndex;
	public int		SubPlayIndex;
	public bool		PlayStart;
	Object[]		audioClips;
	public int		ContentID;
	public string	audio_path;
	
	AnimationState	state;
	
	readonly string ANI_WAIT			= "wait";
	readonly string ANI_WAIT_1			= "roar";
	readonly string ANI_THREAT			= "threat";
	readonly string ANI_PLAY_WAIT		= "play_wait";
	readonly string ANI_HABITAT			= "habitat";
	readonly string ANI_HABITAT_ENG		= "habitat_eng";

	public int targetNum;
	
	// Use this for initialization
	void Start () {
		ValueInit();
	}

	void ValueInit()
	{
		targetNum = PlayerPrefs.GetInt("TargetNum");	
		SetRenderControl(false);
		PlayIndex = 0;
		PlayStart = false;
		SetAnimationPlayMode();
		GetAudioClips();
		state = animation[ANI_WAIT];
	}
	
	void SetAnimationPlayMode()
	{
		// Sets looping on "roar", which is the animation Update plays. The "wait" state is only
		// read into the state field during init.
		animation[ANI_WAIT_1].wrapMode = WrapMode.Loop;
		animation.Stop();
	}
	
	void GetAudioClips()
	{
		audioClips = new Object[10];
		audioClips = Resources.LoadAll(audio_path);
		audio.Stop();
		transform.parent.audio.loop = true;
		transform.parent.audio.Stop();
	}
	
	// Update is called once per frame
	void Update () {
		if(targetNum == 40)
		{
			// The parent's audio is not started while PlayIndex is 3 (PLAY_INDEX_EVENT). Nothing
			// in this class sets PlayIndex to anything but 0.
			if(PlayIndex != (int)PlayIndexPart.PLAY_INDEX_EVENT)
			{
				if(!transform.parent.audio.isPlaying)
					transform.parent.audio.Play();
			}
			
			SetRenderControl(true);
			
			// Only the wait index has a case. Any other PlayIndex runs nothing here, so only the
			// model display and parent audio handling above apply.
			switch(PlayIndex)
			{
			case (int)PlayIndexPart.PLAY_INDEX_WAIT:
				if(!PlayStart)
				{
					PlayStart = true;
					state = animation[ANI_WAIT_1];
					animation.Play(ANI_WAIT_1);
				}
				
				if(!audio.isPlaying && animation.IsPlaying(ANI_WAIT_1) )
				{
					audio.loop = true;
					// Index 1 of the loaded assets must exist and be an AudioClip, or the indexing
					// or the cast throws.
					audio.clip = (AudioClip)audioClips[1];
					audio.Play();
				}
				
				break;
			}
		}
		else 
		{
			SetRenderControl(false);
			PlayIndex = 0;
			SubPlayIndex = 0;
			PlayStart = false;
			animation.Stop();
			audio.Stop();
		}
	}
	
	void SetRenderControl(bool flag)
	{
		Renderer[] obj = transform.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer obj_sub in obj)
		{
			obj_sub.enabled = flag;
		}
		
		Collider[] colliders = this.GetComponentsInChildren<Collider>();
		
		foreach(Collider C in colliders)
		{
			C.enabled = flag;
		}
	}
}
