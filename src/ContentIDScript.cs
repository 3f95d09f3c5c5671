using UnityEngine;

/// <summary>
/// The content number of the creature it sits on.
/// </summary>
public class ContentIDScript : MonoBehaviour {
	public int ContentID;
}
