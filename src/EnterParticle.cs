/*
 * Shows this object's child particle systems and plays them and its audio only while the tracker
 * reports a target and the Target1-tagged object whose ContentID matches Help_ExitScript's is
 * playing its "enter" animation. Otherwise the renderers are hidden and the particles and audio
 * are stopped. Targets are looked up once in Start, so objects tagged later are never searched.
 * Update decides the state every frame.
 */
using UnityEngine;

public class EnterParticle : MonoBehaviour {

	GameObject[] Targets;
	GameObject Target;
	ContentIDScript script_ContentId;
	Help_ExitScript script_Help;

	// Use this for initialization
	void Start () {
		Targets = GameObject.FindGameObjectsWithTag("Target1");
		script_Help = GameObject.FindGameObjectWithTag("GUI_event").GetComponent<Help_ExitScript>();
		SetRenderControl (false);
		particleSystems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem system in particleSystems) {
			if(system != null) { if(!system.isStopped) { 
					system.Stop();
					system.Clear();
				}
			}
		}
		transform.audio.loop = false;
		transform.audio.Stop ();
	}
	
	ParticleSystem[] particleSystems;
	// Update is called once per frame
	bool isPlay = false;
	void Update ()
	{
		// The last match wins; if nothing matches, Target keeps its previous value, or stays null
		// on the first frame, and then nothing plays.
		for(int i=0; i<Targets.Length; i++)
		{
			script_ContentId  = Targets[i].GetComponentInChildren<ContentIDScript>();
			if(script_Help.ContentID == script_ContentId.ContentID)
			{
				Target = Targets[i];
			}
		}
		if(script_Help.GetTrackerState() && Target != null && Target.transform.animation.IsPlaying("enter"))
		{
			RenderControl(true);
		}
		else
		{
			RenderControl(false);	
		}
	}

	private void RenderControl(bool flag) {
		if(flag) {
			SetRenderControl(true);
			foreach(ParticleSystem system in particleSystems) { 
				if (system != null) { 
					if (!system.isPlaying && !isPlay) {
						system.Play();
						if(!transform.audio.isPlaying){
							transform.audio.Play();
						}
					}
				}
			}
			isPlay = true;
		}
		else
		{
			SetRenderControl(false);
			foreach(ParticleSystem system in particleSystems) {
				// Clear removes particles that were already emitted, so the next run starts empty.
				if(system != null) { if(!system.isStopped) { 
						system.Stop();
						system.Clear();
						if(transform.audio.isPlaying){
							transform.audio.Stop ();
						}
				}
				}
			}
			isPlay = false;
		}
	}
	private void SetRenderControl(bool flag) {
		// Includes this object's own renderer as well as its children's.
		Renderer[] renderers = this.GetComponentsInChildren<Renderer>();
		foreach(Renderer rend in renderers) {
			rend.enabled = flag;
		}
	}

}
