/*
 * Moves this object between its starting pose and the pose of the object tagged "ScreenMode". The
 * direction follows markerfindFlag on the CheckMarkerScript of the object tagged "TrackerCheck".
 * When the flag turns false, the object glides toward the target pose, and when it turns true
 * again, it glides back to where it started. Each glide takes SPEED Update calls, while rotation
 * snaps at once.
 */
using UnityEngine;

// camera time change
public class ResetPosition : MonoBehaviour {

	private CheckMarkerScript checkMarkerScript;

	private GameObject mTargetObj;

	private Vector3 ScreenPosition;
	private Quaternion ScreenRotation;

	private Vector3 MainPosition;
	private Quaternion MainRotation;
	
	private Vector3 diffPosition;
	private Vector3 resultPosition;
	
	/// <summary>
	/// This is true while the marker is tracked. When markerfindFlag differs from it, the glide
	/// restarts toward the other pose. It starts true, so the first frame with no card samples
	/// the screen pose.
	/// </summary>
	private bool initValue = true;

    int count = 0;
    int SPEED = 20;

	private void Start () {
		checkMarkerScript = GameObject.FindGameObjectWithTag("TrackerCheck").GetComponent<CheckMarkerScript>();

		mTargetObj = GameObject.FindGameObjectWithTag("ScreenMode");
		// The pose at Start is the home pose, and it is not updated afterward.
		MainPosition = this.transform.position;
		MainRotation = this.transform.rotation;
	}
	
	private void Update() {
		if(checkMarkerScript.markerfindFlag == false){
			if(initValue){
				// The target pose is sampled only at the switch, so the glide ignores any later
				// movement of the target.
				ScreenPosition = mTargetObj.transform.position;
				ScreenRotation = mTargetObj.transform.rotation;
				
				diffPosition.x = ScreenPosition.x - MainPosition.x;
				diffPosition.y = ScreenPosition.y - MainPosition.y;
				diffPosition.z = ScreenPosition.z - MainPosition.z;
					
				initValue = false;
				
				count = 0;
			}
			
			count++;
			
			if(count <= SPEED){
				// Steps are linear, one twentieth of the distance each. Going from x = 0 toward x
				// = 10, count 1 gives 0.5, count 10 gives 5 and count 20 gives 10. After that, the
				// end pose is set every frame.
				resultPosition.x = MainPosition.x + diffPosition.x * count / SPEED;
				resultPosition.y = MainPosition.y + diffPosition.y * count / SPEED;
				resultPosition.z = MainPosition.z + diffPosition.z * count / SPEED;
				
				this.transform.position = resultPosition;
			} else {
				this.transform.position = ScreenPosition;
			}
			
			this.transform.rotation = ScreenRotation;
			
		} else {
			if(!initValue){
				ScreenPosition = mTargetObj.transform.position;
				ScreenRotation = mTargetObj.transform.rotation;
				
				diffPosition.x = MainPosition.x - ScreenPosition.x;
				diffPosition.y = MainPosition.y - ScreenPosition.y;
				diffPosition.z = MainPosition.z - ScreenPosition.z;
					
				initValue = true;
				
				count = 0;
			}
			
			count++;
			
			if(count <= SPEED){
				// The return glide starts from the freshly sampled target pose, not from where the
				// object is now. If the flag flips mid-glide, the object first jumps to that pose.
				resultPosition.x = ScreenPosition.x + diffPosition.x * count / SPEED;
				resultPosition.y = ScreenPosition.y + diffPosition.y * count / SPEED;
				resultPosition.z = ScreenPosition.z + diffPosition.z * count / SPEED;
				
				this.transform.position = resultPosition;
			} else {
				this.transform.position = MainPosition;
			}
			
			this.transform.rotation = MainRotation;
		}
	}
}
