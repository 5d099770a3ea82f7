// Stand-in for the Unity engine, which is not on this machine: components and assets that the scripts
// only set or read. No sound, rendering or physics runs here.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
	}

	public class Texture : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip.name);
	}

	public class Animation : Component
	{
		string playing;

		public void CrossFade(string animation) => playing = animation;

		public bool IsPlaying(string name) => playing == name;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	public enum TextAnchor
	{
		UpperCenter,
		LowerCenter
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
