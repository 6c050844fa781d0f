// Stand-in for the Unity engine: Camera, renderers, audio and the asset placeholders (sprites, clips, fonts, textures).
// Assets are named placeholders made with Unity's own calls: Sprite.Create(new Texture2D(w, h), rect, pivot),
// AudioClip.Create(name, samples, channels, frequency, stream), new Font(name). Playing a sound prints "sound: <clip name>" to Engine.Out.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{

	public class Camera : Behaviour
	{
		internal static List<Camera> cameras = new List<Camera>();
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);

		public static Camera main
		{
			get
			{
				Camera[] live = cameras.Where(c => c.isActiveAndEnabled).ToArray();
				return live.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? live.FirstOrDefault();
			}
		}

		// Orthographic over the whole screen: the screen's height spans 2 * orthographicSize world units; z is the
		// distance from the camera.
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			float h = orthographicSize, w = h * ((float)Screen.width / Screen.height);
			Vector3 l = new Vector3((s.x / Screen.width * 2 - 1) * w, (s.y / Screen.height * 2 - 1) * h, s.z), sc = transform.lossyScale;
			return transform.TransformPoint(new Vector3(l.x / sc.x, l.y / sc.y, l.z / sc.z));
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Vector3.Scale(transform.InverseTransformPoint(p), transform.lossyScale);
			float h = orthographicSize, w = h * ((float)Screen.width / Screen.height);
			return new Vector3((l.x / w + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public enum SpriteDrawMode { Simple, Sliced }
	public class SpriteRenderer : Renderer
	{
		Sprite spr;
		Vector2 sz = Vector2.one;
		public Color color = Color.white;
		public SpriteDrawMode drawMode;
		public Sprite sprite { get { return spr; } set { spr = value; if (value != null && drawMode == SpriteDrawMode.Simple) sz = value.bounds.size; } }
		public Vector2 size { get { return sz; } set { sz = value; } }
		public Bounds bounds
		{
			get
			{
				if (spr == null) return new Bounds(transform.position, Vector3.zero);
				Vector2 s = drawMode == SpriteDrawMode.Simple ? (Vector2)spr.bounds.size : sz;
				Vector3 ls = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x * ls.x), Math.Abs(s.y * ls.y), 0));
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer { }
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1f;
		// Plays on enable (Unity's playOnAwake, which the game leaves on).
		internal override void EngineEnable() => Play();
		public void Play()
		{
			if (isActiveAndEnabled && clip != null && !mute) Engine.Out.WriteLine("sound: " + clip.name);
		}
		public void PlayOneShot(AudioClip c, float volumeScale)
		{
			if (isActiveAndEnabled && c != null && !mute) Engine.Out.WriteLine("sound: " + c.name);
		}
		// Nothing keeps playing here (a sound is one printed line), so there is nothing to stop or pause.
		public void Stop() { }
		public void Pause() { }
	}
	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { name = name };
	}
	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
			new Sprite { rect = rect, pixelsPerUnit = pixelsPerUnit };
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}
}
