// Stand-in for the Unity engine: sound, effects, rendering and IMGUI as plain data that the scripts set; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill,
		ScaleToFit
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public int plays;

		public void Play()
		{
			plays++;
		}
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, int> integerValues = new Dictionary<string, int>();

		// Each integer parameter that has been set, for the start's "show".
		public IReadOnlyDictionary<string, int> integers
		{
			get { return integerValues; }
		}

		public void SetInteger(string name, int value)
		{
			integerValues[name] = value;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Camera : Behaviour
	{
		// The Camera on the active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				GameObject go = Engine.Find(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
		}
	}
}
