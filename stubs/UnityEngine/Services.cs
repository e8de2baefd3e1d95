// A plain stand-in for the Unity engine, not Unity itself: time, input, stored preferences, the
// platform, logging, sound, materials and UI, as the scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	// Set by the example or a test, as a player's mouse and fingers would.
	public static class Input
	{
		public static HashSet<string> held = new HashSet<string>();
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKey(string name) => held.Contains(name);
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
		public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static bool quit_called;

		public static void OpenURL(string url) => Debug.Log("open " + url);

		public static void Quit()
		{
			quit_called = true;
			Debug.Log("quit");
		}
	}

	public enum ScreenOrientation { Unknown, LandscapeLeft }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout = -2, width = 1280, height = 720;
		public static ScreenOrientation orientation;
	}

	// What the engine would print to its console, kept for the example and the tests to read.
	public static class Debug
	{
		public static List<string> lines = new List<string>();

		public static void Log(object message) => lines.Add(message.ToString());
		public static void LogError(object message) => lines.Add("error: " + message);
	}

	public class HideInInspector : Attribute { }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("play " + clip.name);
	}

	public class Material
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Sprite : Object { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}
