// Stand-in for the Unity engine, not the engine: only the types and members that src/ uses, so the scripts build and run under play/.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		// Destroy takes effect at the end of the frame, when play/ empties this list.
		internal static readonly List<Object> destroying = new List<Object>();

		public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }
		public static void Destroy(Object obj) { destroying.Add(obj); }
		public static void DontDestroyOnLoad(Object obj) { ((obj as Component)?.gameObject ?? (GameObject)obj).kept = true; }
	}

	public class GameObject : Object
	{
		// Every live object of every loaded scene.
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) { this.name = name; all.Add(this); }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.name = name;
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) { return all.FirstOrDefault(g => g.activeSelf && g.name == name); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class RectTransform : Component
	{
		public Vector3 localPosition;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool loop;
		public AudioClip clip;
		bool playing;
		// Every clip is blank, so only a looping source goes on playing.
		public bool isPlaying { get { return playing && loop; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		// Both ends can come out, as in Unity.
		public static float Range(float min, float max) { return min + (float)(random.Next(int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color;
	}

	public class RawImage : Component
	{
		public Color color;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene asked for this frame, -1 for none; play/ loads it at the end of the frame.
		internal static int requested = -1;
		public static void LoadScene(int index) { requested = index; }
	}
}

namespace UnityEngine.SocialPlatforms { }
