// Stand-in for the Unity engine: animator, materials, textures, sound, camera, GUI and UI text. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetFloat(string name, float value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && (bool)value;
		public float GetFloat(string name) => parameters.TryGetValue(name, out var value) ? (float)value : 0;

		internal override Component Copy()
		{
			var copy = (Animator)base.Copy();
			copy.parameters = new Dictionary<string, object>(parameters);
			return copy;
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;

		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var offset) ? offset : default;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();

		public void PlayOneShot(AudioClip clip) => played.Add((clip, volume));
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		/// <summary>
		/// Checks only the object's active flag and tag, not the camera's enabled flag, unlike
		/// Unity, whose Camera.main needs an enabled camera.
		/// </summary>
		public static Camera main => Engine.scene.FirstOrDefault(g => g.activeSelf && g.tag == "MainCamera")?.GetComponent<Camera>();

		// Orthographic: the part of the screen that rect gives the camera spans 2 x orthographicSize world units in height.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float width = rect.width * Screen.width, height = rect.height * Screen.height;
			var centre = transform.position;
			return new Vector3(
				centre.x + ((position.x - rect.x * Screen.width) / width - 0.5f) * 2 * orthographicSize * width / height,
				centre.y + ((position.y - rect.y * Screen.height) / height - 0.5f) * 2 * orthographicSize,
				centre.z + position.z);
		}
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		public static readonly List<(Rect position, Texture image, Color color, int depth)> draws = new List<(Rect, Texture, Color, int)>();

		public static void DrawTexture(Rect position, Texture image) => draws.Add((position, image, color, depth));
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
