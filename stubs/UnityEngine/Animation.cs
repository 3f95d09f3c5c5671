// Stand-in for Unity's legacy Animation: named clips with a length (1 s unless the scene says
// otherwise); Play, Stop, IsPlaying, CrossFade (= Play), CrossFadeQueued (plays once the clips playing
// now end; with QueueMode.PlayNow, at once), wrapMode (Once ends, Loop repeats). Each clip started is
// printed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum PlayMode { StopSameLayer = 0 }

	public class AnimationState
	{
		public string name;
		public float length = 1f;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly List<string> queued = new List<string>();
		public WrapMode wrapMode;

		/// Gives the object a clip (the scene's part, as the engine's importer does).
		public void AddClip(string clipName, float length = 1f) => states[clipName] = new AnimationState { name = clipName, length = length };

		public AnimationState this[string clipName] => states.TryGetValue(clipName, out var s) ? s : null;

		/// The clips playing now, for the player's show command.
		public IEnumerable<string> Playing() => states.Values.Where(s => s.enabled).Select(s => s.name);

		public bool isPlaying => states.Values.Any(s => s.enabled);
		public bool IsPlaying(string clipName) => this[clipName]?.enabled == true;

		public bool Play(string clipName, PlayMode mode = PlayMode.StopSameLayer)
		{
			var state = this[clipName];
			if (state == null) return false;
			foreach (var s in states.Values) s.enabled = false;
			queued.Clear();
			state.time = 0;
			state.enabled = true;
			Engine.Print("anim " + gameObject.name + " " + clipName);
			return true;
		}

		public void CrossFade(string clipName, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Play(clipName, mode);

		public AnimationState CrossFadeQueued(string clipName, float fadeLength = 0.3f, QueueMode queue = QueueMode.CompleteOthers, PlayMode mode = PlayMode.StopSameLayer)
		{
			if (queue == QueueMode.PlayNow || !isPlaying) Play(clipName, mode);
			else queued.Add(clipName);
			return this[clipName];
		}

		public void Stop()
		{
			foreach (var s in states.Values) { s.enabled = false; s.time = 0; }
			queued.Clear();
		}

		public void Stop(string clipName)
		{
			var state = this[clipName];
			if (state != null) { state.enabled = false; state.time = 0; }
		}

		internal void Advance(float dt)
		{
			if (!enabled) return;
			foreach (var s in states.Values.Where(s => s.enabled))
			{
				s.time += dt * s.speed;
				var mode = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if (s.time < s.length - 1e-4f) continue;
				if (mode == WrapMode.Loop) s.time %= s.length;
				else s.enabled = false;
			}
			if (!isPlaying && queued.Count > 0)
			{
				var next = queued[0];
				var rest = queued.Skip(1).ToList();
				Play(next);
				queued.AddRange(rest);
			}
		}
	}
}
