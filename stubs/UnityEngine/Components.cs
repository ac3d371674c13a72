// Stand-in for Unity's engine (UnityEngine), part three: the built-in components that the game uses.
// Nothing is heard or drawn: a sound prints `sound <object>` and is marked playing, particles and
// renderers keep their state for the host to show, and the camera's screen is the world.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("sound " + name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class BoxCollider : Component
	{
		public Vector3 center;
		public Vector3 size;
	}

	public class Collider2D : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}
	}
}
