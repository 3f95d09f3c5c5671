using UnityEngine;

/// <summary>
/// Sits on the event scene's GUI_base object, where TouchInteractionScript looks it up.
/// </summary>
public class EventbuttonScript : MonoBehaviour {
}
