// A plain stand-in for the Unity engine, not Unity itself: components that hold and change their state
// for the host to read. Nothing is drawn and nothing sounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1
	}

	public class Material
	{
		public Color color = new Color (1, 1, 1, 1);
		public Vector2 mainTextureOffset;
		Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4> ();

		public void SetVector (string name, Vector4 vector)
		{
			vectors[name] = vector;
		}

		public Vector4 GetVector (string name)
		{
			Vector4 vector;
			vectors.TryGetValue (name, out vector);
			return vector;
		}

		internal Material Copy ()
		{
			Material copy = (Material) MemberwiseClone ();
			copy.vectors = new Dictionary<string, Vector4> (vectors);
			return copy;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
		public bool enabled = true;

		internal override void Copied ()
		{
			material = material.Copy ();
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Material material = new Material ();

		internal override void Copied ()
		{
			material = material.Copy ();
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	[Serializable]
	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
	}

	// Draws nothing: during OnGUI it keeps what was drawn for the host to read. GUI's y runs down from
	// the top of the screen.
	public static class GUI
	{
		public class Drawing
		{
			public string kind, text;
			public Rect position;
			public Texture image;
			public object style;
		}

		public static readonly List<Drawing> drawn = new List<Drawing> ();
		public static GUISkin skin;

		static void Draw (string kind, Rect position, string text, Texture image, object style)
		{
			drawn.Add (new Drawing { kind = kind, position = position, text = text, image = image, style = style });
		}

		public static void Label (Rect position, Texture image)
		{
			Draw ("Label", position, null, image, null);
		}

		public static void Label (Rect position, string text)
		{
			Draw ("Label", position, text, null, null);
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Draw ("Label", position, text, null, style);
		}

		public static void Box (Rect position, string text, string style)
		{
			Draw ("Box", position, text, null, style);
		}

		// True in the frame whose pointer button went down inside the button.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw ("Button", position, text, null, style);
			return Input.GetMouseButtonDown (0) && position.Contains (Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
	}

	public static class Gizmos
	{
		public static void DrawLine (Vector3 from, Vector3 to)
		{
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public bool enableEmission = true;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		public bool isPlaying;

		public bool Play ()
		{
			return isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}
}
