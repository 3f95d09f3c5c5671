/*
 * Keeps the menu's "ani01" animation looping. When a mouse release or a new touch hits an object
 * tagged "Start" by a raycast from the main camera, it loads the "Loading" scene after a 0.2
 * second wait.
 */
using UnityEngine;
using System.Collections;

public class Menu_Animation : MonoBehaviour {
    private enum AniIndexPart : int
    {
        ANI_INDEX_WAIT,
    };

    private readonly string ANI_WAIT = "ani01";

    private int aniIndex = 0;

	// Initialize.
	void Start () {
		
        this.SetAnimationPlayMode();

        aniIndex = 0;
    }

    // set playmode
    void SetAnimationPlayMode() {
        //loop
        transform.animation[ANI_WAIT].wrapMode = WrapMode.Loop;

        //stop animation
        transform.animation.Stop();
    }

	void Update () {
        // A mouse release or the first touch's began phase counts as a click. GetClickObject uses
        // the same two inputs to aim its ray, so GetTouch(0) there is only read when a touch
        // exists.
        if (Input.GetMouseButtonUp(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began))
        {
            if (GetClickObject() != null)
            {
                if (GetClickObject().tag == "Start")
                    StartCoroutine(MoveToScene());
            }
        }

        switch (aniIndex) { 
            case (int)AniIndexPart.ANI_INDEX_WAIT:
		        // ani01 is set to loop and stopped in Start, so this starts it on the first frame
		        // and starts it again if anything stops it.
		        if(transform.animation.IsPlaying(ANI_WAIT) == false)
			        transform.animation.Play(ANI_WAIT);
                break;
        }
    }

    GameObject GetClickObject(){
        Ray ray;
        if(Input.GetMouseButtonUp(0)){
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }else{
            ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
        }
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            return hit.transform.gameObject;
        }

        return null;
    }

    IEnumerator MoveToScene() 
    {
        // WaitForSeconds uses scaled time, so the delay stretches if the time scale is lowered.
        yield return new WaitForSeconds(0.2f);

        Application.LoadLevel("Loading");
    }

}
