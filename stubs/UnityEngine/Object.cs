// A plain stand-in for the Unity engine, not Unity itself: the objects, components and behaviours that
// host the scripts of src/.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static Object Instantiate (Object original)
		{
			return Engine.Clone (original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone (original, true, position, rotation);
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0);
		}

		public static void Destroy (Object obj, float t)
		{
			Engine.DestroyLater (obj, t);
		}

		public static void DestroyObject (Object obj)
		{
			Destroy (obj);
		}

		// Only a root object is kept through a level load, so the whole hierarchy is kept.
		public static void DontDestroyOnLoad (Object target)
		{
			Transform root = target is GameObject ? ((GameObject) target).transform : ((Component) target).transform;
			while (root.parent is not null) root = root.parent;
			root.gameObject.keep = true;
		}

		// A destroyed object reads as null and false, as in Unity.
		public static implicit operator bool (Object exists)
		{
			return !(exists is null || exists.destroyed);
		}

		public static bool operator == (Object x, Object y)
		{
			return x is null || y is null ? !x && !y : ReferenceEquals (x, y);
		}

		public static bool operator != (Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals (object other)
		{
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public Component GetComponent (Type type)
		{
			return gameObject.GetComponent (type);
		}

		public Component GetComponent (string type)
		{
			return gameObject.GetComponent (type);
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy ()
		{
			Component copy = (Component) MemberwiseClone ();
			copy.Copied ();
			return copy;
		}

		// A copy made by Instantiate gets its own state where a field would otherwise be shared.
		internal virtual void Copied ()
		{
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// This stub returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartCoroutine (this, routine);
		}

		public void Invoke (string methodName, float time)
		{
			Engine.StartCoroutine (this, Engine.Later (this, methodName, time));
		}

		internal override void Copied ()
		{
			started = false;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool prefab, keep;
		bool _active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public string tag { get; set; } = "Untagged";
		public bool active { get { return _active; } set { _active = value; } }
		public bool activeInHierarchy { get { return _active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value)
		{
			_active = value;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T) AddComponent (typeof (T));
		}

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (required.type) is null) AddComponent (required.type);
			Component component = (Component) Activator.CreateInstance (type, true);
			Engine.Serialize (component);
			Attach (component);
			if (!prefab) Engine.Awake (component);
			return component;
		}

		internal void Attach (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		public Component GetComponent (string type)
		{
			return components.Find (c => c.GetType ().Name == type);
		}

		public T GetComponent<T> () where T : Component
		{
			return (T) GetComponent (typeof (T));
		}

		public static GameObject Find (string name)
		{
			// A name containing '/' matches here only an object whose own name holds that text,
			// unlike Unity, which walks the hierarchy as a path.
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that no object carries gives null in this stub; Unity throws for a tag not
			// defined in the project and gives null only for a defined tag with no active object.
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;

		public RequireComponent (Type requiredComponent)
		{
			type = requiredComponent;
		}
	}
}
