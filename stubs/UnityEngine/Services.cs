// Stand-in for the Unity engine's static services: Time, Application, PlayerPrefs (in memory),
// Resources (blank placeholder assets), AudioListener, Debug (prints), Input (set by the host or a
// test), Random, Mathf and WWW.EscapeURL.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double timeAsDouble;
		public static float timeScale = 1;
		public static float deltaTime { get; private set; }
		public static float time { get { return (float)timeAsDouble; } }
		public static float timeSinceLevelLoad { get; internal set; }

		internal static void Advance()
		{
			deltaTime = Engine.FrameTime * timeScale;
			timeAsDouble += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}

		internal static void Reset() { timeAsDouble = 0; timeScale = 1; deltaTime = 0; timeSinceLevelLoad = 0; }
	}

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		/// <summary>
		/// This is a plain field that starts as Android and that tests set. In Unity it is a
		/// read-only property that reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		/// <summary>
		/// This only prints the address, where Unity hands it to the system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		public static void Quit() { Console.WriteLine("Application.Quit"); Engine.Quit = true; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = path;
			return asset;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape }

	public enum Space { World, Self }

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }

		/// <summary>A new finger reads as Began for one frame, then Stationary.</summary>
		public static void AddTouch(float x, float y) { touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began }); }

		/// <summary>Every finger reads as Ended for one frame, then is gone.</summary>
		public static void ReleaseTouches()
		{
			for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Ended };
		}

		/// <summary>Holds the key for the next frame.</summary>
		public static void PressKey(KeyCode key) { keys.Add(key); }

		public static void SetMouseButton(int button, bool held)
		{
			mouseDown[button] = held && !mouse[button];
			mouseUp[button] = !held && mouse[button];
			mouse[button] = held;
		}

		internal static void EndFrame()
		{
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { position = touches[i].position, phase = TouchPhase.Stationary };
			keys.Clear();
			Array.Clear(mouseDown, 0, 3);
			Array.Clear(mouseUp, 0, 3);
		}

		internal static void Reset()
		{
			touches.Clear();
			keys.Clear();
			for (int b = 0; b < 3; b++) SetMouseButton(b, false);
			EndFrame();
			mousePosition = acceleration = new Vector3(0, 0, 0);
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		public static int Range(int min, int max) { return source.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max itself never comes back. Unity's float Range can return
		/// max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }
	}

	public static class Mathf
	{
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
	}

	public class WWW
	{
		/// <summary>Form encoding: a space becomes '+', other reserved characters %XX.</summary>
		public static string EscapeURL(string s) { return string.Join("+", s.Split(' ').Select(Uri.EscapeDataString)); }
	}
}
