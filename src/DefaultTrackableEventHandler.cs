using UnityEngine;

namespace Vuforia
{
	/// <summary>
	/// On each card: registers with the card's TrackableBehaviour and, as the card is found or lost,
	/// sets markerfindFlag and shows or hides the renderers and colliders under it.
	/// </summary>
	public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
	{
		public int pageID;
		public bool markerfindFlag;

		private TrackableBehaviour mTrackableBehaviour;

		void Start()
		{
			mTrackableBehaviour = GetComponent<TrackableBehaviour>();
			if (mTrackableBehaviour)
				mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}

		public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
		{
			bool found = newStatus == TrackableBehaviour.Status.DETECTED ||
				newStatus == TrackableBehaviour.Status.TRACKED ||
				newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED;

			markerfindFlag = found;
			foreach (Renderer component in GetComponentsInChildren<Renderer>(true))
				component.enabled = found;
			foreach (Collider component in GetComponentsInChildren<Collider>(true))
				component.enabled = found;
		}
	}
}
