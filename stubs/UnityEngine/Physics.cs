// A plain stand-in for the Unity engine, not Unity itself: colliders as boxes along the world's axes,
// trigger and collision messages, rays, the camera's rays and the pointer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		CollidedBelow = 4
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		// The box around the object's position, scaled but not turned with it.
		internal void Box (out Vector3 min, out Vector3 max)
		{
			Vector3 middle = transform.TransformPoint (center), scale = transform.lossyScale;
			Vector3 half = new Vector3 (Math.Abs (size.x * scale.x), Math.Abs (size.y * scale.y), Math.Abs (size.z * scale.z)) / 2;
			min = middle - half;
			max = middle + half;
		}

		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			Vector3 min, max;
			Box (out min, out max);
			// Because near starts at 0, a ray whose origin lies inside the box hits it at distance
			// 0, unlike Unity, whose raycasts do not detect a collider containing the ray's
			// origin.
			float near = 0, far = maxDistance;
			for (int axis = 0; axis < 3; axis++)
			{
				float start = ray.origin[axis], step = ray.direction[axis];
				if (Math.Abs (step) < 1e-9f)
				{
					if (start < min[axis] || start > max[axis]) return false;
					continue;
				}
				float enter = (min[axis] - start) / step, leave = (max[axis] - start) / step;
				near = Math.Max (near, Math.Min (enter, leave));
				far = Math.Min (far, Math.Max (enter, leave));
				if (near > far) return false;
			}
			hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, collider = this, distance = near };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public CharacterController ()
		{
			size = new Vector3 (1, 2, 1);
		}

		// Moves, and stops on top of a collider that it comes down on.
		public CollisionFlags Move (Vector3 motion)
		{
			Vector3 min, max, low, high;
			Box (out min, out max);
			float bottom = min.y;
			transform.position += motion;
			CollisionFlags flags = CollisionFlags.None;
			foreach (Collider other in Physics.Active ())
			{
				if (other.gameObject == gameObject || other.isTrigger || !Physics.Overlap (this, other)) continue;
				other.Box (out low, out high);
				// Only a collider landed on from above stops the move; one met from the side or
				// from below is passed through, where Unity's CharacterController is blocked by it
				// as well.
				if (bottom < high.y - 0.001f) continue;
				Box (out min, out max);
				transform.position += new Vector3 (0, high.y - min.y, 0);
				flags |= CollisionFlags.CollidedBelow;
			}
			return flags;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction / direction.magnitude;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject gameObject in Engine.objects)
				{
					Camera camera = gameObject.GetComponent<Camera> ();
					if (gameObject.tag == "MainCamera" && gameObject.activeInHierarchy && camera && camera.enabled) return camera;
				}
				return null;
			}
		}

		// From the camera through the screen point, y up from the bottom of the screen.
		public Ray ScreenPointToRay (Vector3 position)
		{
			float slope = (float) Math.Tan (fieldOfView * Math.PI / 360);
			Vector3 local = new Vector3 ((position.x / Screen.width * 2 - 1) * slope * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * slope, 1);
			return new Ray (transform.position, transform.rotation * local);
		}
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			RaycastHit hit;
			foreach (Collider collider in Active ())
				if (collider.Raycast (ray, out hit, maxDistance) && (hitInfo.collider is null || hit.distance < hitInfo.distance)) hitInfo = hit;
			return hitInfo.collider is not null;
		}

		public static void IgnoreCollision (Collider collider1, Collider collider2)
		{
			ignored.Add ((collider1, collider2));
			ignored.Add ((collider2, collider1));
		}

		internal static List<Collider> Active ()
		{
			return Engine.Live<Collider> (collider => collider.enabled);
		}

		internal static bool Overlap (Collider a, Collider b)
		{
			Vector3 aMin, aMax, bMin, bMax;
			a.Box (out aMin, out aMax);
			b.Box (out bMin, out bMax);
			for (int axis = 0; axis < 3; axis++)
				if (aMax[axis] <= bMin[axis] || bMax[axis] <= aMin[axis]) return false;
			return true;
		}

		// A pair that starts to overlap sends one message to the scripts on both objects; a pair that
		// stays overlapping sends nothing more.
		internal static void Simulate ()
		{
			List<Collider> all = Active ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || ignored.Contains ((a, b)) || !Overlap (a, b)) continue;
					now.Add ((a, b));
					if (touching.Contains ((a, b))) continue;
					// Messages go to any newly overlapping pair, with no Rigidbody needed on
					// either, and no Stay or Exit messages are sent, unlike Unity, which needs a
					// Rigidbody for these messages and sends both.
					if (a.isTrigger || b.isTrigger)
					{
						Engine.SendAll (a.gameObject, "OnTriggerEnter", b);
						Engine.SendAll (b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Engine.SendAll (a.gameObject, "OnCollisionEnter", Hit (a, b));
						Engine.SendAll (b.gameObject, "OnCollisionEnter", Hit (b, a));
					}
				}
			touching = now;
		}

		// The contact lies on the face of the other box where the two overlap least, its normal
		// pointing out of that face.
		static Collision Hit (Collider self, Collider other)
		{
			Vector3 aMin, aMax, bMin, bMax, normal = Vector3.zero, point;
			self.Box (out aMin, out aMax);
			other.Box (out bMin, out bMax);
			int axis = 0;
			for (int i = 1; i < 3; i++)
				if (Math.Min (aMax[i], bMax[i]) - Math.Max (aMin[i], bMin[i]) < Math.Min (aMax[axis], bMax[axis]) - Math.Max (aMin[axis], bMin[axis])) axis = i;
			point = new Vector3 (Math.Max (aMin.x, bMin.x) + Math.Min (aMax.x, bMax.x), Math.Max (aMin.y, bMin.y) + Math.Min (aMax.y, bMax.y), Math.Max (aMin.z, bMin.z) + Math.Min (aMax.z, bMax.z)) / 2;
			bool above = aMin[axis] + aMax[axis] > bMin[axis] + bMax[axis];
			normal[axis] = above ? 1 : -1;
			point[axis] = above ? bMax[axis] : bMin[axis];
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
		}

		internal static void MouseDown ()
		{
			Camera eye = Camera.main;
			RaycastHit hit;
			if (eye && Raycast (eye.ScreenPointToRay (Input.mousePosition), out hit, Mathf.Infinity)) Engine.SendAll (hit.collider.gameObject, "OnMouseDown");
		}

		internal static void Reset ()
		{
			ignored.Clear ();
			touching.Clear ();
		}
	}
}
