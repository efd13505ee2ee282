// Stand-in for the Unity engine's animation, sound and looks: Animator, Animation, AudioSource,
// AudioClip, AudioListener, renderers, Material, Texture, Mesh, Shader keywords, LineRenderer,
// ParticleSystem, Camera and the class attributes. Nothing is drawn or heard: each keeps what it
// was asked to do, so a host or a test can read it back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		readonly Dictionary<int, float> weights = new Dictionary<int, float> ();
		/// <summary>
		/// Triggers stay in this list for good, unlike Unity, where a trigger resets once a
		/// transition uses it.
		/// </summary>
		public readonly List<string> triggers = new List<string> ();
		public void SetBool (string name, bool value) => bools[name] = value;
		public bool GetBool (string name) => bools.TryGetValue (name, out var v) && v;
		public void SetTrigger (string name) => triggers.Add (name);
		public void SetLayerWeight (int layerIndex, float weight) => weights[layerIndex] = weight;
		public float GetLayerWeight (int layerIndex) => weights.TryGetValue (layerIndex, out var w) ? w : 0f;
	}

	public class Animation : Behaviour
	{
		string playing;

		/// <summary>
		/// Returns true for any name, unlike Unity, which returns false when no such clip can be
		/// played.
		/// </summary>
		public bool Play (string animation)
		{
			playing = animation;
			return true;
		}

		public bool IsPlaying (string name) => playing == name;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public AudioClip clip;
		public bool ignoreListenerVolume;
		public readonly List<AudioClip> oneShots = new List<AudioClip> ();
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		/// <summary>
		/// volumeScale is ignored here, though Unity scales the clip's loudness by it.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) => oneShots.Add (clip);
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Texture : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4> ();
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();
		public Vector4 GetVector (string name) => vectors.TryGetValue (name, out var v) ? v : default;
		public void SetVector (string name, Vector4 value) => vectors[name] = value;
		public float GetFloat (string name) => floats.TryGetValue (name, out var f) ? f : 0f;
		public void SetFloat (string name, float value) => floats[name] = value;
	}

	/// <summary>vertices and normals hand out and take copies, as Unity's do.</summary>
	public class Mesh : Object
	{
		Vector3[] points = new Vector3[0], normalList = new Vector3[0];
		public Vector3[] vertices { get => (Vector3[])points.Clone (); set => points = (Vector3[])value.Clone (); }
		public Vector3[] normals { get => (Vector3[])normalList.Clone (); set => normalList = (Vector3[])value.Clone (); }
	}

	public static class Shader
	{
		static readonly HashSet<string> keywords = new HashSet<string> ();
		public static void EnableKeyword (string keyword) => keywords.Add (keyword);
		public static void DisableKeyword (string keyword) => keywords.Remove (keyword);
		public static bool IsKeywordEnabled (string keyword) => keywords.Contains (keyword);
	}

	public class Renderer : Behaviour
	{
		Material shared;
		/// <summary>
		/// Returns the shared material itself, unlike Unity, whose material getter hands this
		/// renderer its own copy of the shared one.
		/// </summary>
		public Material material { get => shared ??= new Material (); set => shared = value; }
		public Material sharedMaterial { get => shared; set => shared = value; }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		readonly Vector3[] points = new Vector3[2];
		public void SetPosition (int index, Vector3 position) => points[index] = position;
		public Vector3 GetPosition (int index) => points[index];
	}

	public class ParticleSystem : Component { }

	public class Camera : Behaviour
	{
		/// <summary>The camera on the active object tagged "MainCamera".</summary>
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent) { }
	}
}
