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
		public float depth;
		public int cullingMask = -1;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
		public Rect rect = new Rect(0, 0, 1, 1);
		public float aspect => (float)pixelWidth / pixelHeight;
		public int pixelWidth => (int)(Screen.width * rect.width);
		public int pixelHeight => (int)(Screen.height * rect.height);
		public Rect pixelRect => new Rect(Screen.width * rect.x, Screen.height * rect.y, pixelWidth, pixelHeight);

		public static Camera main
		{
			get
			{
				Camera[] live = allCameras;
				return live.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? live.FirstOrDefault();
			}
		}
		public static Camera[] allCameras => cameras.Where(c => c.isActiveAndEnabled).ToArray();

		float HalfH(float z) => orthographicSize;
		// Viewport (0..1, z = distance from the camera) to world, and back.
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfH(v.z), w = h * aspect;
			return transform.TransformPoint(Div(new Vector3((v.x * 2 - 1) * w, (v.y * 2 - 1) * h, v.z)));
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 l = Vector3.Scale(transform.InverseTransformPoint(p), transform.lossyScale);
			float h = HalfH(l.z), w = h * aspect;
			return new Vector3((l.x / w + 1) / 2, (l.y / h + 1) / 2, l.z);
		}
		Vector3 Div(Vector3 v) { Vector3 s = transform.lossyScale; return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z); }
		public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
		public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
		public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public int sortingLayerID;
		public bool isVisible => enabled && go.activeInHierarchy;
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public enum SpriteDrawMode { Simple, Sliced, Tiled }
	public class SpriteRenderer : Renderer
	{
		Sprite spr;
		Vector2 sz = Vector2.one;
		public Color color = Color.white;
		public bool flipX, flipY;
		public SpriteDrawMode drawMode;
		public Sprite sprite { get { return spr; } set { spr = value; if (value != null && drawMode == SpriteDrawMode.Simple) sz = value.bounds.size; } }
		public Vector2 size { get { return sz; } set { sz = value; } }
		public override Bounds bounds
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
		public bool mute, loop, playOnAwake = true;
		public float volume = 1f, pitch = 1f, time;
		double endAt = -1;
		bool paused;
		internal override void EngineEnable() { if (playOnAwake && clip != null) Play(); }
		internal override void EngineDisable() { endAt = -1; }
		public bool isPlaying => endAt >= 0 && !paused && (loop || Time.ut < endAt);
		public void Play()
		{
			if (!isActiveAndEnabled || clip == null) return;
			paused = false;
			endAt = Time.ut + clip.length;
			if (!mute) Engine.Out.WriteLine("sound: " + clip.name);
		}
		public void PlayOneShot(AudioClip c) => PlayOneShot(c, 1f);
		public void PlayOneShot(AudioClip c, float volumeScale)
		{
			if (isActiveAndEnabled && c != null && !mute) Engine.Out.WriteLine("sound: " + c.name);
		}
		public void Stop() { endAt = -1; paused = false; }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
	}
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}
	public class Texture2D : Object
	{
		public int width { get; }
		public int height { get; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Texture2D texture { get; private set; }
		public Bounds bounds => new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
			new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit };
	}

	public class Font : Object
	{
		public int fontSize { get; set; }
		public Font(string name) { this.name = name; }
		public Font() { }
	}
}
