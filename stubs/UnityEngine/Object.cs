// Stand-in for the Unity engine: objects, components, the transform hierarchy and Instantiate.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Copies the original's hierarchy; references inside it point at the copies.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<object, object> ();
			GameObject copy = Copy (original, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var clone in map.Values.OfType<Component> ())
				for (var type = clone.GetType (); type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue (clone) is Object value && map.TryGetValue (value, out var mapped))
							field.SetValue (clone, mapped);
			Engine.Wake ();
			return copy;
		}

		static GameObject Copy (GameObject source, Dictionary<object, object> map) {
			var copy = new GameObject (source.name) { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var component in source.components.Skip (1)) {
				var clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
				map[component] = clone;
			}
			foreach (var child in source.transform.children) {
				var transform = Copy (child.gameObject, map).transform;
				transform.parent = copy.transform;
				transform.localPosition = child.localPosition;
				transform.localEulerAngles = child.localEulerAngles;
			}
			return copy;
		}

		/// <summary>
		/// The object and its children leave the scene at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			obj.destroyed = true;
			if (obj is GameObject gameObject)
				foreach (var child in gameObject.transform.children)
					Destroy (child.gameObject);
		}

		public static T FindObjectOfType<T> () {
			return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		public bool activeSelf { get; internal set; } = true;

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Scripts of an object that becomes active wake at once.
		/// </summary>
		public void SetActive (bool value) {
			bool turnsOn = value && !activeSelf;
			activeSelf = value;
			if (turnsOn)
				Engine.Wake ();
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where (o => o.activeInHierarchy && o.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		/// <summary>
		/// Calls the method after the given seconds of scaled time, even while this script is disabled.
		/// </summary>
		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}
	}

	/// <summary>
	/// Rotation is kept as Euler angles, and a parent moves its children without turning them.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition, localEulerAngles;
		public readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				parentTransform?.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = localEulerAngles }; }
			set { localEulerAngles = value.eulerAngles; }
		}

		public void Rotate (Vector3 eulers) {
			localEulerAngles += eulers;
		}

		public void LookAt (Transform target) {
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			float pitch = -MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z));
			localEulerAngles = new Vector3 (pitch, MathF.Atan2 (d.x, d.z), 0) * (180 / MathF.PI);
		}
	}
}
