using UnityEngine;

/// <summary>
/// Set by TouchInteractionScript: true when a touch begins or ends, false while the fingers move.
/// </summary>
public class TouchRejectScript : MonoBehaviour {
	public static bool mTouchInterection;
}
