// Stand-in for the Unity engine's rendering, animation and audio components. They keep their
// state (colours, textures, offsets, playing states and times, emitted particles) and draw or
// play nothing. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { public int width = 64, height = 64; }
	public class Texture2D : Texture { public Texture2D() { } public Texture2D(int width, int height) { this.width = width; this.height = height; } }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public Material() { name = "Material"; }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors); textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets); scales = new Dictionary<string, Vector2>(source.scales);
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Color GetColor(string prop) { return colors.TryGetValue(prop, out Color c) ? c : Color.white; }
		public void SetColor(string prop, Color c) { colors[prop] = c; }
		public Texture GetTexture(string prop) { return textures.TryGetValue(prop, out Texture t) ? t : null; }
		public void SetTexture(string prop, Texture t) { textures[prop] = t; }
		public Vector2 GetTextureOffset(string prop) { return offsets.TryGetValue(prop, out Vector2 v) ? v : Vector2.zero; }
		public void SetTextureOffset(string prop, Vector2 offset) { offsets[prop] = offset; }
		public void SetTextureScale(string prop, Vector2 scale) { scales[prop] = scale; }
	}

	public class Renderer : Component
	{
		bool isEnabled = true, visible, ownMaterials;
		public Material[] sharedMaterials = { new Material() };
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		internal override void OnCloned() { ownMaterials = false; visible = false; }
		public Material sharedMaterial { get { return sharedMaterials.FirstOrDefault(); } set { sharedMaterials = new[] { value }; } }
		/// <summary>The renderer's own copies, made on first use as the engine does.</summary>
		public Material[] materials
		{
			get { if (!ownMaterials) { sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray(); ownMaterials = true; } return sharedMaterials; }
			set { sharedMaterials = value; ownMaterials = true; }
		}
		public Material material { get { return materials.FirstOrDefault(); } set { materials = new[] { value }; } }
		/// <summary>
		/// The box is centred on the transform's position and sized by its lossy scale, with no
		/// mesh behind it; Unity's bounds enclose the renderer's mesh in world space.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		public bool isVisible { get { return visible; } }
		/// <summary>Visible while enabled, active and inside the main camera's view; the change is sent as OnBecameVisible/Invisible.</summary>
		internal override void Tick(float deltaTime)
		{
			Camera cam = Camera.main;
			Vector3 v = cam == null ? Vector3.zero : cam.WorldToViewportPoint(transform.position);
			// Only the main camera counts here, with a margin of 0.1 past each edge of the view;
			// in Unity a renderer is visible while any camera renders it.
			bool now = isEnabled && cam != null && v.z > 0 && v.x >= -0.1f && v.x <= 1.1f && v.y >= -0.1f && v.y <= 1.1f;
			if (now == visible) return;
			visible = now;
			Engine.Send(gameObject, now ? "OnBecameVisible" : "OnBecameInvisible", null, false);
		}
	}
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { public float time = 1f; }

	public class Projector : Behaviour { public Material material = new Material(); }

	public class Camera : Behaviour
	{
		static Camera mainCamera;
		public float fieldOfView = 60f;
		internal static void ResetMain() { mainCamera = null; }
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				if (mainCamera != null && mainCamera.enabled && mainCamera.gameObject.activeInHierarchy && mainCamera.CompareTag("MainCamera")) return mainCamera;
				GameObject go = Engine.Objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled);
				return mainCamera = go?.GetComponent<Camera>();
			}
		}
		/// <summary>x, y from 0 to 1 across the view; z the distance in front of the camera.</summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float half = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * Mathf.Max(local.z, 0.0001f);
			// The aspect comes from the screen size, where Unity uses the camera's own aspect and
			// viewport rect.
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(0.5f + local.x / (2f * half * aspect), 0.5f + local.y / (2f * half), local.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float half = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z;
			float aspect = (float)Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((v.x - 0.5f) * 2f * half * aspect, (v.y - 0.5f) * 2f * half, v.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
	}

	public class GUIElement : Behaviour { }
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
		/// <summary>The pad on screen: the transform's x, y as screen fractions plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition) { return enabled && gameObject.activeInHierarchy && GetScreenRect().Contains(screenPosition); }
	}
	public class GUIText : GUIElement { public string text = ""; public Material material = new Material(); }
	public class TextMesh : Component { public string text = ""; }

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minEmission = 10f, maxEmission = 10f;
		public Vector3 localVelocity;
		/// <summary>How many particles were emitted, for the host to see.</summary>
		public int emitted;
		public int particleCount { get { return emitted; } }
		public void Emit() { emitted += (int)Random.Range(minEmission, maxEmission); }
		public void Emit(int count) { emitted += count; }
		float owed;
		/// <summary>
		/// Emits at maxEmission per second and never uses minEmission, while Unity's emitter picks
		/// a rate between the two; the fraction carried in owed makes 10 per second at a step of
		/// 0.02 emit one particle every fifth tick.
		/// </summary>
		internal override void Tick(float deltaTime) { if (!emit) return; owed += maxEmission * deltaTime; emitted += (int)owed; owed -= (int)owed; }
	}

	public class AudioClip : Object { public float length = 1f; public int frequency = 44100; public AudioClip() { } public AudioClip(string name, float length) { this.name = name; this.length = length; } }

	/// <summary>Plays for the clip's length; one-shots are counted.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, time;
		public bool loop, playOnAwake = true, isPlaying;
		bool woke;
		public int oneShots;
		public int timeSamples
		{
			get { return clip == null ? 0 : (int)(time * clip.frequency); }
			set { time = clip == null ? 0f : (float)value / clip.frequency; }
		}
		/// <summary>Plays from the current time, which Stop and the clip's end set back to 0.</summary>
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; time = 0f; }
		public void Pause() { isPlaying = false; }
		/// <summary>
		/// Neither the given clip nor the volume scale is used, unlike Unity, which plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip c) { oneShots++; }
		public void PlayOneShot(AudioClip c, float volumeScale) { oneShots++; }
		internal override void Tick(float deltaTime)
		{
			if (!woke) { woke = true; if (playOnAwake && enabled) Play(); }
			if (!isPlaying || clip == null) return;
			time += deltaTime * pitch;
			if (time < clip.length) return;
			if (loop) time %= Mathf.Max(clip.length, 0.0001f); else { isPlaying = false; time = 0f; }
		}
	}
}
