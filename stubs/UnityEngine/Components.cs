// Stand-in for the Unity engine: colliders, the character controller, audio, animator, renderer and camera.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// A box of the given size around its object's position plus center.
	/// </summary>
	public class Collider : Component {
		public Vector3 center, size = new Vector3 (1, 1, 1);

		protected virtual Vector3 box { get { return size; } }

		internal bool Overlaps (Collider other) {
			Vector3 d = transform.position + center - other.transform.position - other.center;
			Vector3 reach = (box + other.box) * 0.5f;
			return Math.Abs (d.x) < reach.x && Math.Abs (d.y) < reach.y && Math.Abs (d.z) < reach.z;
		}
	}

	/// <summary>
	/// Its box is as wide and deep as twice the radius; the ground is at y = 0.
	/// </summary>
	public class CharacterController : Collider {
		public float radius = 0.5f, height = 2;
		public bool isGrounded { get; private set; }

		protected override Vector3 box { get { return new Vector3 (radius * 2, height, radius * 2); } }

		public void Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	/// <summary>
	/// Plays in unscaled time: isPlaying until the clip's length has passed, or for good when it loops.
	/// </summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1;
		float playedAt = float.NaN;

		public void Play () {
			playedAt = Time.realtimeSinceStartup;
		}

		public bool isPlaying {
			get { return clip != null && (loop ? !float.IsNaN (playedAt) : Time.realtimeSinceStartup - playedAt < clip.length); }
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, int> integers = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) {
			integers[name] = value;
		}

		public int GetInteger (string name) {
			return integers.GetValueOrDefault (name);
		}
	}

	public class Material : Object {
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public void SetTextureOffset (string name, Vector2 value) {
			offsets[name] = value;
		}

		public Vector2 GetTextureOffset (string name) {
			return offsets.GetValueOrDefault (name);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = { new Material () };
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The camera on the active object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}
	}
}
