// Stand-ins for Unity's AudioSource, Renderer, Collider, Camera, Physics and ParticleSystem. Nothing
// is heard or drawn: a sound started is printed and plays for its clip's length; a Collider has the
// screen rectangle (pixels from the top left) that its object covers, set by the scene, and
// Physics.Raycast hits the first enabled one that holds the ray's screen point.
using System.Linq;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float played;
		bool playing;

		public bool isPlaying => playing;

		public void Play()
		{
			playing = clip != null;
			played = 0;
			if (playing) Engine.Print("sound " + gameObject.name + " " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop() => playing = false;

		internal void Advance(float dt)
		{
			if (!playing) return;
			played += dt;
			if (played >= clip.length - 1e-4f)
			{
				if (loop) played %= clip.length > 0 ? clip.length : 1;
				else playing = false;
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		/// The part of the screen the object covers, in pixels from the top left.
		public Rect screenRect;
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;
		public int cullingMask = -1;

		public static Camera main => allCameras.FirstOrDefault(c => c.tag == "MainCamera");

		public static Camera[] allCameras =>
			Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Camera>()).Where(c => c.enabled).ToArray();

		public Ray ScreenPointToRay(Vector3 position) => new Ray(position, Vector3.forward);

		/// Nothing is drawn: the target texture keeps its blank picture.
		public void Render() { }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			var point = new Vector2(ray.origin.x, Screen.height - ray.origin.y);
			var collider = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>())
				.FirstOrDefault(c => c.enabled && c.screenRect.Contains(point));
			hit = new RaycastHit { collider = collider, point = ray.origin };
			return collider != null;
		}
	}

	/// Particles are not simulated: a system plays for its duration (unless it loops) once Play is called.
	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public bool loop;
		bool playing;
		float time;

		public bool isPlaying => playing;
		public bool isStopped => !playing;

		public void Play()
		{
			playing = true;
			time = 0;
			Engine.Print("particles " + gameObject.name);
		}

		public void Stop() => playing = false;
		public void Clear() => time = 0;

		internal void Advance(float dt)
		{
			if (!playing) return;
			time += dt;
			if (!loop && time >= duration) playing = false;
		}
	}
}
