using UnityEngine;
using System.Collections;

public class Home_Button : MonoBehaviour {
	
	void Start () {
		//normally call the audio.loop = false and audio.Stop() function during awaking.
		audio.loop = false;
		audio.Stop();
	}
	
	/// <summary>
	/// Play the click first, then change scene after a short wait so the sound can be heard.
	/// </summary>
	public void Home_Onclick() {
		audio.Play();
		
		StartCoroutine(MoveToScene());
	}
	
	IEnumerator MoveToScene() {
		// 0.2 s gives the click time to sound before the scene unloads.
		yield return new WaitForSeconds(0.2f);
		
		Application.LoadLevel("Menu");
	}
}
