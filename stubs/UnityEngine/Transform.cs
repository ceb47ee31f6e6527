// A plain stand-in for the Unity engine, not Unity itself: a transform with a parent, its children,
// and its place, turn and scale local to that parent.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform _parent;

		internal Transform ()
		{
		}

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3 (1, 1, 1);

		// Like Unity, a new parent keeps the object where it stands in the world.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				// Only position and rotation are kept; localScale is left as it was, whereas Unity
				// also adjusts the scale so the world scale stays the same.
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				Link (value);
				position = keptPosition;
				rotation = keptRotation;
				if (value is not null && value.gameObject.prefab) Engine.KeepOut (gameObject);
			}
		}

		public Vector3 position
		{
			get { return _parent is null ? localPosition : _parent.TransformPoint (localPosition); }
			set { localPosition = _parent is null ? value : _parent.InverseTransformPoint (value); }
		}

		public Quaternion rotation
		{
			get { return _parent is null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent is null ? value : Quaternion.Inverse (_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }

		internal Vector3 lossyScale { get { return _parent is null ? localScale : Vector3.Scale (_parent.lossyScale, localScale); } }

		internal void Link (Transform parent)
		{
			_parent?.children.Remove (this);
			_parent = parent;
			parent?.children.Add (this);
		}

		internal Vector3 TransformPoint (Vector3 point)
		{
			point = localPosition + localRotation * Vector3.Scale (localScale, point);
			return _parent is null ? point : _parent.TransformPoint (point);
		}

		internal Vector3 InverseTransformPoint (Vector3 point)
		{
			if (_parent is not null) point = _parent.InverseTransformPoint (point);
			point = Quaternion.Inverse (localRotation) * (point - localPosition);
			return new Vector3 (Unscale (point.x, localScale.x), Unscale (point.y, localScale.y), Unscale (point.z, localScale.z));
		}

		static float Unscale (float value, float scale)
		{
			return scale == 0 ? 0 : value / scale;
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}

		public void Translate (Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : TransformDirection (translation);
		}

		public void Rotate (Vector3 eulerAngles, Space relativeTo)
		{
			if (relativeTo == Space.World) rotation = Quaternion.Euler (eulerAngles) * rotation;
			else localRotation = localRotation * Quaternion.Euler (eulerAngles);
		}

		public void LookAt (Transform target)
		{
			LookAt (target.position);
		}

		public void LookAt (Vector3 worldPosition)
		{
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 1e-5f) rotation = Quaternion.LookRotation (forward);
		}

		public void DetachChildren ()
		{
			foreach (Transform child in children.ToArray ()) child.parent = null;
		}

		// A path such as "Upgrades/Speed1" walks down the children by name, active or not.
		public Transform Find (string name)
		{
			Transform found = this;
			foreach (string part in name.Split ('/'))
			{
				found = found.children.Find (child => child.name == part);
				if (found is null) return null;
			}
			return found;
		}
	}
}
