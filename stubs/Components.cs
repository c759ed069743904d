// Stand-in for the Unity engine's built-in components (UnityEngine): sphere colliders, the character
// controller, the navigation agent, legacy animation and sound. No physics engine, navmesh or mixer.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Every collider is a sphere round its transform's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	/// <summary>Moves on the ground plane y = 0, which it cannot sink below.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get { return transform.position.y <= 1e-4f; } }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			if (p.y < 0)
				p.y = 0;
			transform.position = p;
		}
	}

	public class Collision
	{
		public Collision(Collider other) { collider = other; }

		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	/// <summary>Walks straight toward its destination at its speed, over open ground.</summary>
	public class NavMeshAgent : Component
	{
		public float speed = 3.5f;
		Vector3? target;

		public Vector3 destination
		{
			get { return target ?? transform.position; }
			set { target = value; }
		}

		public float remainingDistance { get { return Vector3.Distance(transform.position, destination); } }

		/// <summary>A straight path is ready as soon as the destination is set: never pending.</summary>
		public bool pathPending { get { return false; } }

		internal void Advance(float seconds)
		{
			float left = remainingDistance, step = speed * seconds;
			transform.position = left <= step ? destination : transform.position + (destination - transform.position) * (step / left);
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>Legacy animation: remembers the clip now playing.</summary>
	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public string nowPlaying = "";

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
					states[name] = state = new AnimationState();
				return state;
			}
		}

		public void Play(string animation) { nowPlaying = animation; }

		public void CrossFade(string animation) { nowPlaying = animation; }
	}

	public class AudioClip : Object { }

	/// <summary>Plays nothing: logs the clip's name.</summary>
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { Debug.Log("(sound) " + clip.name); }
	}
}
