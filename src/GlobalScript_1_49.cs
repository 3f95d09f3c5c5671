/*
 * Shows and animates this object only while the stored target number is 49. Start reads that
 * number, hides the object, sets the wait clip to loop and loads the audio assets. Each Update
 * then either reveals the object, starts the parent's looping sound, plays the wait animation once
 * and loops a loaded clip, or hides the object and resets its play state.
 */
using UnityEngine;
using System;

public class GlobalScript_1_49 : MonoBehaviour 
{
	//변수
	public int PlayIndex;
	public int SubPlayIndex;
	public bool PlayStart;

	private UnityEngine.Object[] audioClips;	
	public int ContentID;	
	public string audio_path;
		
	AnimationState state;

	private readonly string ANI_WAIT = "wait";
	private readonly string ANI_WAIT_1 = "wait";

	public int targetNum;	

	//행동 인덱스
	private enum PlayIndexPart
	{
		PLAY_INDEX_WAIT,
	};
	
	// Use this for initialization
	void Start () 
	{
		ValueInit();
	}
	
	void ValueInit()
	{
		// Read only here, so Update never sees a later change to the stored preference; a missing
		// key yields 0, which keeps the object hidden.
		targetNum = PlayerPrefs.GetInt ("TargetNum");
		
		SetRenderControl(false);

		PlayIndex = 0;
		PlayStart = false;
		
		SetAnimationPlayMode();		
		GetAudioClips();
		
		state = animation[ANI_WAIT];
	}
	
	void SetAnimationPlayMode()
	{
		transform.animation[ANI_WAIT].wrapMode = WrapMode.Loop; 
		transform.animation.Stop();
	}
	
	void GetAudioClips()
	{
		audioClips = new UnityEngine.Object[10];
		
		// Update plays index 1, so this folder needs at least two assets and the second must be an
		// AudioClip, or the cast there throws.
		audioClips = Resources.LoadAll(audio_path);
		
		transform.audio.Stop();
		transform.parent.audio.loop = true;	
		
		transform.parent.audio.Stop();	
	}
	
	// Update is called once per frame
	void Update () 
	{					
		if(targetNum == 49)
		{	
			if(!transform.parent.audio.isPlaying)
				transform.parent.audio.Play();							
			
			SetRenderControl(true);
			
			switch(PlayIndex)
			{
			//대기 상태
			case ((int)PlayIndexPart.PLAY_INDEX_WAIT):
				if(!PlayStart)
				{
					PlayStart = true;
					
					state = animation[ANI_WAIT_1];						
					transform.animation.Play(ANI_WAIT_1);
				}

				// Own audio starts only once the wait animation is running and nothing is playing;
				// because it loops, it then keeps playing until the else branch stops it.
				if(!transform.audio.isPlaying && transform.animation.IsPlaying(ANI_WAIT_1))
				{
					transform.audio.loop = true;	
					transform.audio.clip = (AudioClip)audioClips[1];
					transform.audio.Play();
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
					
			transform.animation.Stop();
			transform.audio.Stop();
		}
	}
	
	void SetRenderControl(bool flag)
	{
		Renderer[] arr;
		
		arr = transform.GetComponentsInChildren<Renderer>();
		
		foreach(Renderer ren in arr)
		{
		   ren.enabled = flag;
		}
		
		Collider[] colArr;
		colArr = GetComponentsInChildren<Collider>();
		
		foreach(Collider col in colArr)
		{
			col.enabled = flag;
		}
	}
}
