// Stand-in for the Unity engine's services: Time, Application, Debug, PlayerPrefs, Resources,
// Input, Screen, the iPhone settings and movie player, Gizmos and AsyncOperation. Devices are
// plain state that the host sets and the scripts read. Not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f, fixedDeltaTime = 0.02f;
		public static int frameCount;
		internal static void Reset() { time = deltaTime = 0f; timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { English, German, French, Spanish, Italian, Portuguese, Japanese, Korean, Chinese, Unknown }

	public class AsyncOperation : YieldInstruction { }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		/// <summary>The language of the current UI culture; Unknown for one the enum lacks.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				int i = Array.IndexOf(SystemLanguageCodes, CultureInfo.CurrentUICulture.TwoLetterISOLanguageName);
				return i < 0 ? SystemLanguage.Unknown : (SystemLanguage)i;
			}
		}
		/// <summary>The ISO codes of SystemLanguage's members, in its order.</summary>
		static readonly string[] SystemLanguageCodes = { "en", "de", "fr", "es", "it", "pt", "ja", "ko", "zh" };
		public static int loadedLevel = -1;
		public static string loadedLevelName = "";
		public static bool isLoadingLevel;
		public static readonly List<string> OpenedURLs = new List<string>();

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Engine.Scenes.Count) Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else Engine.RequestLevel(Engine.Scenes[index].Key);
		}
		/// <summary>Loads the level after Engine.AsyncLoadFrames frames.</summary>
		public static AsyncOperation LoadLevelAsync(string name) { Engine.RequestLevel(name, Engine.AsyncLoadFrames); return new AsyncOperation(); }
		/// <summary>
		/// The address is only recorded and logged; nothing is opened, unlike Unity.
		/// </summary>
		public static void OpenURL(string url) { OpenedURLs.Add(url); Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Unity's player closes the application; this stub only logs and sends OnApplicationQuit,
		/// and the program keeps running.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); Engine.SendToAll("OnApplicationQuit"); }
	}

	public static class Debug
	{
		/// <summary>Every line logged, for the host to print and tests to read.</summary>
		public static readonly List<string> Logged = new List<string>();
		public static Action<string> Output = Console.WriteLine;
		static void Write(string line) { Logged.Add(line); Output?.Invoke(line); }
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		public static void LogException(Exception e) { Write("Exception: " + e); }
	}

	/// <summary>A real key/value store kept in memory for the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>Hands out what the host registered under each path; null for anything else.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) { assets[path] = asset; }
		internal static void Clear() { assets.Clear(); }
		public static Object Load(string path) { return assets.TryGetValue(path, out Object a) ? a : null; }
		public static Object Load(string path, Type type) { Object a = Load(path); return type.IsInstanceOfType(a) ? a : null; }
	}

	public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, RightShift = 303, LeftShift = 304, Menu = 319, Mouse0 = 323 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Keys, buttons, axes, mouse and touches as the host sets them for the frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		/// <summary>The project's input settings: the key each named button reads; the host sets them.</summary>
		public static readonly Dictionary<string, KeyCode> Buttons = new Dictionary<string, KeyCode>();
		public static readonly List<Touch> Touches = new List<Touch>();
		public static Vector3 mousePosition;
		public static bool mouseHeld, mouseClicked;
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;

		public static void Press(KeyCode key) { held.Add(key); }
		public static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }
		/// <summary>A click at screen pixel (x, y), y from the bottom as Input.mousePosition has it.</summary>
		public static void Click(float x, float y) { mousePosition = new Vector3(x, y, 0); mouseClicked = true; }
		internal static void EndFrame()
		{
			up.Clear(); mouseClicked = false;
			for (int i = Touches.Count - 1; i >= 0; i--)
			{
				Touch t = Touches[i];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) Touches.RemoveAt(i);
				else { t.phase = TouchPhase.Stationary; Touches[i] = t; }
			}
		}
		internal static void Reset() { held.Clear(); up.Clear(); Touches.Clear(); mouseHeld = mouseClicked = false; mousePosition = Vector3.zero; deviceOrientation = DeviceOrientation.LandscapeLeft; }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetButton(string name) { return GetKey(Buttons[name]); }
		public static bool GetButtonUp(string name) { return GetKeyUp(Buttons[name]); }
		public static float GetAxis(string name)
		{
			// Only these two axis names read keys, and they jump straight to -1, 0 or 1; Unity
			// smooths its axes by their settings and reports an error for an axis that is not set
			// up, where this stub gives 0.
			if (name == "Horizontal") return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f);
			if (name == "Vertical") return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1f : 0f);
			return 0f;
		}
		public static int touchCount { get { return Touches.Count; } }
		public static Touch GetTouch(int index) { return Touches[index]; }
	}

	public static class Screen
	{
		public static int width = 480, height = 320;
		public static float sleepTimeout;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public enum iPhoneGeneration { Unknown, iPhone, iPhone3G, iPhone3GS, iPodTouch1Gen, iPodTouch2Gen, iPodTouch3Gen, iPad1Gen, iPhone4, iPodTouch4Gen, iPad2Gen }
	public static class iPhoneSettings { public static iPhoneGeneration generation = iPhoneGeneration.Unknown; }
	public static class iPhoneKeyboard { public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight; }
	public enum iPhoneMovieControlMode { Full, Minimal, CancelOnTouch, Hidden }

	/// <summary>The movie player plays nothing: it logs the movie's name.</summary>
	public static class iPhoneUtils
	{
		public static void PlayMovie(string path, Color bgColor, iPhoneMovieControlMode controlMode) { Debug.Log("PlayMovie " + path); }
	}

	/// <summary>
	/// The body is empty, so no icon is drawn, unlike Unity, which draws it in the scene view.
	/// </summary>
	public static class Gizmos { public static void DrawIcon(Vector3 center, string name) { } }
}
