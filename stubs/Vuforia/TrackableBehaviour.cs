// Stand-in for the Vuforia tracker's TrackableBehaviour: one on each card. There is no camera here;
// player/'s track N / lose N call OnTrackerUpdate, which tells the registered handlers of the change.
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public interface ITrackableEventHandler
	{
		void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
	}

	public class TrackableBehaviour : MonoBehaviour
	{
		public enum Status { UNKNOWN, UNDEFINED, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

		readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();
		Status status = Status.NOT_FOUND;

		public void RegisterTrackableEventHandler(ITrackableEventHandler handler) => handlers.Add(handler);

		public void OnTrackerUpdate(Status newStatus)
		{
			var previous = status;
			status = newStatus;
			foreach (var handler in handlers.ToArray()) handler.OnTrackableStateChanged(previous, newStatus);
		}
	}
}
