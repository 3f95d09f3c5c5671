using UnityEngine;

public class GlobalScript_1_47 : MonoBehaviour {
	private enum PlayIndexPart
	{
		PLAY_INDEX_WAIT = 0,
	}
	
	public int		PlayIndex;
	public int		SubPlayIndex;
	public bool		PlayStart;
	Object[]		audioClips;
	public int		ContentID;
	public string	audio_path;
	
	AnimationState	state;
	
	readonly string ANI_WAIT			= "wait";
	readonly string ANI_WAIT_1			= "wait";
	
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
		// ANI_WAIT and ANI_WAIT_1 name the same animation, so the one Update plays loops.
		animation[ANI_WAIT].wrapMode = WrapMode.Loop;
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
		if(targetNum == 47)
		{
			if(!transform.parent.audio.isPlaying)
				transform.parent.audio.Play();
			
			SetRenderControl(true);
			
			switch(PlayIndex)
			{
			case (int)PlayIndexPart.PLAY_INDEX_WAIT:
				if(!PlayStart)
				{
					PlayStart = true;
					state = animation[ANI_WAIT_1];
					animation.Play(ANI_WAIT_1);
				}
				
				// This object's audio starts once the animation runs, using clip index 1. Since
				// the audio loops, the test stays false afterwards.
				if(!audio.isPlaying && animation.IsPlaying(ANI_WAIT_1) )
				{
					audio.loop = true;
					audio.clip = (AudioClip)audioClips[1];
					audio.Play();
				}
				
				break;
			}
		}
		else 
		{
			// Hiding also resets PlayIndex, SubPlayIndex and PlayStart, so the next showing starts
			// again from the wait case.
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
