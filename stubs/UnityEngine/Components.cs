// Stand-in for the Unity engine (not Unity's code): assets, rendering, camera, legacy Animation,
// Animator, audio, IMGUI, TextMesh and Canvas. They hold their values and do the plain thing their
// names say; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Material : Object { public Color color = Color.white; }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		[NonSerialized] bool own;
		/// <summary>As in Unity, reading it gives this renderer its own copy of the material it was given.</summary>
		public Material material
		{
			get { if (!own) { mat = mat == null ? new Material() : (Material)mat.Copy(); own = true; } return mat; }
			set { mat = value; own = false; }
		}
	}
	public class LineRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, farClipPlane = 1000f;
		public Color backgroundColor;
		/// <summary>The ray from the camera through a viewport point (0..1 on each axis; 0.5, 0.5 is the centre).</summary>
		public Ray ViewportPointToRay(Vector3 p)
		{
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			Vector3 d = new Vector3((p.x - 0.5f) * 2f * h, (p.y - 0.5f) * 2f * h, 1f);
			return new Ray(transform.position, transform.TransformDirection(d));
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationState
	{
		public string name;
		public float length = 1f, speed = 1f, time;
		public WrapMode wrapMode;
	}

	/// <summary>Legacy animation: any clip name has a state; Play makes it the one playing.</summary>
	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string clip = "";
		public bool isPlaying;
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode) { this[animation].time = 0; clip = animation; isPlaying = true; return true; }
		public bool Play(PlayMode mode) { isPlaying = true; return true; }
		public bool Play() { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool isPlaying, loop;
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class AudioListener : Behaviour { public static float volume = 1f; }

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor, ambientSkyColor;
		public static float fogDensity;
		public static Material skybox;
		public static Color ambientLight { get { return ambientSkyColor; } set { ambientSkyColor = value; } }
		internal static void Reset() { fog = false; fogColor = ambientSkyColor = new Color(0.5f, 0.5f, 0.5f); fogDensity = 0.01f; skybox = null; }
	}

	public class TextMesh : Component { public string text = ""; }

	public class Canvas : Behaviour { }

	public class GUITexture : Behaviour { }

	public class GUIStyle { }
	public class GUISkin { public GUIStyle box = new GUIStyle(); }

	/// <summary>Immediate-mode GUI: what OnGUI draws this frame is kept in drawn.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static readonly List<string> drawn = new List<string>();
		public static void Box(Rect position, string text) { drawn.Add(text); }
		public static void Box(Rect position, string text, GUIStyle style) { drawn.Add(text); }
	}
}

namespace UnityEngine.AI
{
	/// <summary>When enabled, walks its object straight toward destination at speed each frame.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, acceleration = 8f;
		Vector3? target;
		public Vector3 destination { get { return target ?? transform.position; } set { target = value; } }
		internal void Step()
		{
			if (!enabled || destroyed || target == null) return;
			Vector3 to = new Vector3(target.Value.x, transform.position.y, target.Value.z);
			Vector3 d = to - transform.position;
			transform.position = Vector3.MoveTowards(transform.position, to, speed * Time.deltaTime);
			if (d != Vector3.zero) transform.rotation = Quaternion.LookRotation(d);
		}
	}
	public class NavMeshObstacle : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { public Sprite sprite; }
	public class RawImage : Graphic { public Texture texture; }
	public class Selectable : MonoBehaviour { public bool interactable = true; }
	public class Button : Selectable { }
	public class Toggle : Selectable { public bool isOn; }
	public class InputField : Selectable { public string text = ""; }
	public class Slider : Selectable { public float value; }
}
