// Stand-in for Unity's built-in components that the scripts use: cameras, colliders, sound,
// animation, physics bodies, sprites and text, the navigation agent and immediate-mode GUI. Nothing is
// drawn or heard; each keeps the state the scripts read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// An orthographic view: 960x640 pixels show 40 by 26.7 units.
		internal const float PixelsPerUnit = 24;

		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag ("MainCamera")) {
					Camera c = go.GetComponent<Camera> ();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			Vector3 offset = new Vector3 ((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, 0);
			return new Ray (transform.position + transform.rotation * offset, transform.forward);
		}
	}

	// A box the size of its object's scale.
	public class Collider : Component
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		internal List<AudioClip> oneShots = new List<AudioClip> ();

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool isPlaying { get; private set; }

		public void PlayOneShot (AudioClip clip)
		{
			oneShots.Add (clip);
		}

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Animation : Behaviour
	{
		internal string current;

		public bool isPlaying { get; private set; }

		public void CrossFade (string animation)
		{
			current = animation;
			isPlaying = true;
		}

		public void CrossFade (string animation, float fadeLength)
		{
			CrossFade (animation);
		}

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
	}

	public class Renderer : Component
	{
		public int sortingOrder { get; set; }
	}

	public class ParticleSystem : Component
	{
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public enum NavMeshPathStatus
	{
		PathComplete
	}

	// Walks straight toward its destination at speed; there are no obstacles to path around.
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		bool hasDestination, stopped;

		public float speed { get; set; } = 3.5f;
		public bool updatePosition { get; set; } = true;
		public Vector3 velocity { get; private set; }
		public NavMeshPathStatus pathStatus { get { return NavMeshPathStatus.PathComplete; } }

		public Vector3 destination {
			get { return target; }
			set { SetDestination (value); }
		}

		public bool SetDestination (Vector3 target)
		{
			this.target = target;
			hasDestination = true;
			return true;
		}

		public void Stop (bool stopUpdates)
		{
			stopped = true;
			velocity = Vector3.zero;
		}

		public void Resume ()
		{
			stopped = false;
		}

		void Update ()
		{
			Vector3 to = target - transform.position;
			float distance = Mathf.Sqrt (to.sqrMagnitude);
			float step = speed * Time.deltaTime;
			if (!hasDestination || stopped || distance < 0.01f || step == 0) {
				velocity = Vector3.zero;
				return;
			}
			velocity = to * (speed / distance);
			if (updatePosition)
				transform.position = distance <= step ? target : transform.position + to * (step / distance);
		}
	}

	// Immediate-mode GUI with no screen: labels show nothing and no button is ever clicked.
	public static class GUILayout
	{
		public static void Label (string text)
		{
		}

		public static bool Button (string text)
		{
			return false;
		}

		public static void BeginHorizontal ()
		{
		}

		public static void EndHorizontal ()
		{
		}
	}
}
