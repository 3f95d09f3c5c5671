using UnityEngine;
using Vuforia;

/// <summary>
/// Sits on the object tagged TrackerCheck. Each frame it looks through the cards (tag Target) for
/// one whose tracker handler has found it; that card's pageID is the content shown.
/// </summary>
public class CheckMarkerScript : MonoBehaviour {

	public bool markerfindFlag;
	public bool bShowContent;
	// Entrance flags, indexed by ContentID - 1; all cleared while nothing is showing.
	public bool[] bStart = new bool[50];
	public int preScriptNum;

	int foundContentID;

	void Update () {
		markerfindFlag = false;
		foreach (GameObject target in GameObject.FindGameObjectsWithTag("Target")) {
			DefaultTrackableEventHandler handler = target.GetComponentInChildren<DefaultTrackableEventHandler>();
			if (handler != null && handler.markerfindFlag) {
				markerfindFlag = true;
				foundContentID = handler.pageID;
				break;
			}
		}
		bShowContent = markerfindFlag;

		if (!bShowContent) {
			for (int i = 0; i < bStart.Length; i++)
				bStart[i] = false;
		}
	}

	public bool IsShowing() {
		return bShowContent;
	}

	public bool GetFoundContentID(int id) {
		return id == foundContentID;
	}
}
