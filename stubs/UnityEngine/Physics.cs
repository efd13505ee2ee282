// Stand-in for the Unity engine's physics: colliders are axis-aligned boxes at their object's
// position, raycasts find the nearest one, and Rigidbody keeps its settings and the force given
// as velocity. No motion solver; Frames.cs sends the trigger and collision messages.
using System;
using System.Linq;

namespace UnityEngine
{
	public abstract class Collider : Behaviour
	{
		public bool isTrigger;

		/// <summary>Half the box's size on each axis, around its world centre.</summary>
		internal abstract (Vector3 centre, Vector3 half) Box ();

		internal bool Overlaps (Collider other)
		{
			var (c, h) = Box ();
			var (oc, oh) = other.Box ();
			return Math.Abs (c.x - oc.x) <= h.x + oh.x && Math.Abs (c.y - oc.y) <= h.y + oh.y && Math.Abs (c.z - oc.z) <= h.z + oh.z;
		}

		/// <summary>Distance along the ray to the box, or null when it misses or starts inside it.</summary>
		internal float? Hit (Ray ray)
		{
			var (c, h) = Box ();
			float[] o = { ray.origin.x - c.x, ray.origin.y - c.y, ray.origin.z - c.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] e = { h.x, h.y, h.z };
			if (Enumerable.Range (0, 3).All (i => Math.Abs (o[i]) <= e[i]))
				return null;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (d[i]) < 1e-9f) {
					if (Math.Abs (o[i]) > e[i])
						return null;
					continue;
				}
				float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return near <= far ? near : (float?)null;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		internal override (Vector3, Vector3) Box () => (transform.position + center, size * 0.5f);
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		/// <summary>The capsule's axis: 0 x, 1 y, 2 z.</summary>
		public int direction = 1;

		internal override (Vector3, Vector3) Box ()
		{
			float along = Math.Max (radius, height / 2);
			return (transform.position + center, new Vector3 (direction == 0 ? along : radius, direction == 1 ? along : radius, direction == 2 ? along : radius));
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
	}

	public enum ForceMode { Force }

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true;
		public Vector3 velocity;
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force;
		public void AddForce (float x, float y, float z) => AddForce (new Vector3 (x, y, z));
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider on an active object along the ray.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = default;
			foreach (var c in Frames.LiveColliders ())
				if (c.Hit (ray) is float t && (hit.collider == null || t < hit.distance))
					hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
			return hit.collider != null;
		}
	}
}
