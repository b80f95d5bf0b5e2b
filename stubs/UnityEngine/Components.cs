// Stand-in for Unity 4's built-in components and assets (renderer, material, textures, sound, animation,
// particles, light, cloth, camera, skin). Written from what the game's scripts call; not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		readonly Color[] pixels;
		readonly int width;
		public Texture2D(int width, int height) { this.width = width; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		/// <summary>
		/// Apply does nothing in this stub, while Unity's uploads the set pixels to the graphics
		/// card.
		/// </summary>
		public void Apply() { }
	}

	public class Material : Object
	{
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Texture GetTexture(string property) { textures.TryGetValue(property, out Texture t); return t; }
		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public Vector2 GetTextureOffset(string property) { offsets.TryGetValue(property, out Vector2 v); return v; }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public Vector2 GetTextureScale(string property) { return scales.TryGetValue(property, out Vector2 v) ? v : new Vector2(1, 1); }
		public void SetTextureScale(string property, Vector2 scale) { scales[property] = scale; }
		public void SetColor(string property, Color color) { colors[property] = color; }

		internal Material Clone()
		{
			return new Material
			{
				textures = new Dictionary<string, Texture>(textures), offsets = new Dictionary<string, Vector2>(offsets),
				scales = new Dictionary<string, Vector2>(scales), colors = new Dictionary<string, Color>(colors)
			};
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;
		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		/// <summary>
		/// Channels, _3D and stream are ignored here; only the name and the length in seconds are
		/// kept.
		/// </summary>
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		float level = 1;
		float startAt = float.PositiveInfinity;
		public float volume { get { return level; } set { level = Mathf.Clamp(value, 0, 1); } }
		/// <summary>
		/// This stub plays no sound and ignores mute and volume. isPlaying comes from the clock
		/// alone: true from Play's time until the clip's length has passed, or indefinitely when
		/// looping. Unity reports what its audio system is actually doing.
		/// </summary>
		public bool isPlaying { get { return Time.time >= startAt && (clip == null || loop || Time.time < startAt + clip.length); } }
		public void Play() { startAt = Time.time; }
		public void PlayDelayed(float delay) { startAt = Time.time + delay; }
		public void Stop() { startAt = float.PositiveInfinity; }
	}

	public class AnimationState
	{
		public float time;
		public float speed = 1;
		public float length;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		internal Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] { get { return states[name]; } }
		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public void Play() { foreach (AnimationState s in states.Values) s.playing = true; }

		internal void Advance()
		{
			foreach (AnimationState s in states.Values)
				if (s.playing)
				{
					s.time += Time.deltaTime * s.speed;
					if (s.time > s.length || s.time < 0) { s.playing = false; s.time = 0; }
				}
		}
	}

	public class ParticleEmitter : Component
	{
		public float maxEnergy;
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Cloth : Component
	{
		public Vector3 externalAcceleration;
		public Vector3 randomAcceleration;
	}

	public class InteractiveCloth : Cloth { }

	public class GUISkin : Object { }

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); }
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 point)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (point.x - Screen.width / 2f) * UnitsPerPixel, p.y + (point.y - Screen.height / 2f) * UnitsPerPixel, p.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x / UnitsPerPixel, Screen.height / 2f + d.y / UnitsPerPixel, d.z);
		}
	}
}
