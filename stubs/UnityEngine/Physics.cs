// A plain stand-in for the Unity engine, not Unity itself: colliders, the camera's rays and the pointer.
// Their behaviour comes with the stand-in physics.
namespace UnityEngine
{
	[System.Flags]
	public enum CollisionFlags
	{
		None = 0,
		CollidedBelow = 4
	}

	public class Collider : Component
	{
		public bool isTrigger;

		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			return false;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public CollisionFlags Move (Vector3 motion)
		{
			transform.position += motion;
			return CollisionFlags.None;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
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

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (transform.position, Vector3.up);
		}
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			return false;
		}

		public static void IgnoreCollision (Collider collider1, Collider collider2)
		{
		}

		internal static void Simulate ()
		{
		}

		internal static void MouseDown ()
		{
		}

		internal static void Reset ()
		{
		}
	}
}
