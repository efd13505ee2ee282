// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. Plain C#, no rendering; the frame loop in Frames.cs calls the
// scripts' message methods (Awake, Start, Update, OnTriggerEnter ...) by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		/// <summary>Takes effect at the end of the frame, or once the delay has passed.</summary>
		public static void Destroy (Object obj, float t = 0f)
		{
			if (obj != null)
				Frames.destroys.Add ((obj, Time.time + t));
		}

		/// <summary>Clones the object's GameObject with its components and children.</summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = Clone (source);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf ((Component)(Object)original)];
		}

		static GameObject Clone (GameObject source)
		{
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag };
			copy.SetActive (source.activeSelf);
			foreach (var c in source.components.Skip (1)) {
				// MemberwiseClone is shallow, so reference fields such as lists and dictionaries
				// are shared by original and copy, unlike Unity, whose Instantiate gives the copy
				// its own field data.
				var k = (Component)c.MemberwiseClone ();
				k.gameObject = copy;
				k.awoken = k.started = false;
				copy.components.Add (k);
			}
			foreach (var child in source.transform.children) {
				var t = Clone (child.gameObject).transform;
				t.parent = copy.transform;
				// Only the local position is carried over, so a child's local rotation is not
				// copied, unlike Unity, which clones the hierarchy as it stands.
				t.localPosition = child.localPosition;
			}
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object =>
			Frames.LiveComponents ().OfType<T> ().FirstOrDefault ();

	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			Frames.objects.Add (this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive (bool value) => active = value;

		public T AddComponent<T> () where T : Component => (T)AddComponent (typeof (T));

		/// <summary>
		/// No Awake or OnEnable runs inside this call, unlike Unity, which runs them before
		/// AddComponent returns on an active object.
		/// </summary>
		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T GetComponentInChildren<T> () => GetComponentsInChildren (typeof (T)).OfType<T> ().FirstOrDefault ();

		/// <summary>This object's and its active children's components of the type.</summary>
		public Component[] GetComponentsInChildren (Type type) =>
			Hierarchy ().Where (g => g.activeInHierarchy).SelectMany (g => g.components).Where (type.IsInstanceOfType).ToArray ();

		internal IEnumerable<GameObject> Hierarchy () =>
			new[] { this }.Concat (transform.children.SelectMany (c => c.gameObject.Hierarchy ()));

		public static GameObject FindGameObjectWithTag (string tag) => Frames.Live ().FirstOrDefault (g => g.tag == tag);
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();
	}

	public class Behaviour : Component
	{
		bool on = true;

		/// <summary>A change calls OnEnable or OnDisable on a script that has woken.</summary>
		public bool enabled {
			get => on;
			set {
				if (on == value)
					return;
				on = value;
				if (awoken && gameObject.activeInHierarchy)
					Frames.Send (this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) => InvokeRepeating (methodName, time, -1f);

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Frames.invokes.Add (new Frames.Timed { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });

		public void CancelInvoke () => Frames.invokes.RemoveAll (i => i.owner == this);

		public void CancelInvoke (string methodName) => Frames.invokes.RemoveAll (i => i.owner == this && i.method == methodName);

		/// <summary>Runs the routine up to its first yield, then on from the frame loop.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			var r = new Frames.Timed { owner = this, body = routine };
			if (Frames.Advance (r))
				Frames.routines.Add (r);
		}

		public void StartCoroutine (string methodName) =>
			StartCoroutine ((IEnumerator)Frames.Method (GetType (), methodName).Invoke (this, null));

		public static void print (object message) => Debug.Log (message);
	}

	/// <summary>World position and rotation, kept relative to the parent so children follow it.</summary>
	public class Transform : Component
	{
		Vector3 local;
		Quaternion localRotation = Quaternion.identity;
		Transform up;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get => local; set => local = value; }

		public Vector3 position {
			// No scale is kept, unlike Unity, where the parent's scale also shapes a child's world
			// position.
			get => up == null ? local : up.position + up.rotation * local;
			set => local = up == null ? value : Quaternion.Inverse (up.rotation) * (value - up.position);
		}

		public Quaternion rotation {
			get => up == null ? localRotation : up.rotation * localRotation;
			set => localRotation = up == null ? value : Quaternion.Inverse (up.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent {
			get => up;
			set {
				var p = position;
				var r = rotation;
				up?.children.Remove (this);
				up = value;
				value?.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Transform GetChild (int index) => children[index];
		public void LookAt (Vector3 worldPosition) => rotation = Quaternion.LookRotation (worldPosition - position);
		public void LookAt (Transform target) => LookAt (target.position);
		public void Translate (float x, float y, float z) => position += rotation * new Vector3 (x, y, z);
		public void Rotate (float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
	}
}
