// The start program: does the engine's part for the scripts in src/. It builds each scene's
// objects, runs frames and presses the buttons that a player types, one command a line:
//   wait SECONDS      runs frames
//   NAME [ARG]        calls the scene script's public method NAME, then runs one frame
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Engine
{
	public const float frame = 0.02f;
	public static int scene;
	public static MonoBehaviour script;

	// Scenes 1-15 repeat a block of five for each slot pair (datamanager.ChangeScene).
	static readonly Type[] block = { typeof(basectrl), typeof(movectrl), typeof(battlectrl), typeof(endingctrl), typeof(true_endingctrl) };

	// How many entries the scene would wire into each array, enough for every index the scripts use.
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int> {
		{ "voices", 14 }, { "ses", 9 }, { "faces", 7 }, { "songai", 7 }, { "resultcharadamage", 7 }, { "BGs", 7 },
		{ "Ghosts", 5 }, { "buttons", 5 }, { "buttontexts", 4 }, { "loadbuttons", 6 }, { "freebuttons", 3 },
		{ "lights", 2 }, { "daboku", 3 }, { "chi", 2 }, { "chishibuki", 3 }, { "infomes", 2 }, { "mechsound", 3 }, { "hrsound", 3 },
	};

	/// <summary>
	/// Starts the game anew at the menu, with no object left from before.
	/// </summary>
	public static void Start()
	{
		GameObject.all.Clear();
		UnityEngine.Object.destroying.Clear();
		Time.deltaTime = frame;
		Load(0);
	}

	static void Load(int index)
	{
		SceneManager.requested = -1;
		foreach (var g in GameObject.all.Where(g => !g.kept).ToList()) {
			g.destroyed = true;
			GameObject.all.Remove(g);
		}
		scene = index;
		if (index == 0) {
			var dmanager = new GameObject("Dmanager") { tag = "datamanager" };
			Wire(dmanager.AddComponent(typeof(datamanager)));
		}
		var type = index == 0 ? typeof(menuctrl) : index <= 15 ? block[(index - 1) % 5] : typeof(freectrl);
		script = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
		if (script is freectrl free)
			free.nowchara = index - 16;
		Wire(script);
	}

	// Gives what the scene would wire in the editor, and the script leaves null, a blank placeholder.
	static void Wire(Component script)
	{
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			var value = field.GetValue(script);
			var type = field.FieldType;
			if (type.IsArray && !type.GetElementType().IsValueType) {
				var array = (Array)value ?? Array.CreateInstance(type.GetElementType(), lengths.GetValueOrDefault(field.Name));
				for (int i = 0; i < array.Length; i++)
					array.SetValue(array.GetValue(i) ?? Blank(type.GetElementType(), field.Name + i), i);
				field.SetValue(script, array);
			} else if (value == null) {
				field.SetValue(script, Blank(type, field.Name));
			}
		}
	}

	static object Blank(Type type, string name)
	{
		if (type == typeof(string))
			return "";
		if (type == typeof(AudioClip))
			return new AudioClip { name = name };
		if (type == typeof(GameObject)) {
			var g = new GameObject(name);
			g.AddComponent(typeof(RawImage));
			g.SetActive(name.StartsWith("loadbuttons"));
			return g;
		}
		if (typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type))
			return new GameObject(name).AddComponent(type);
		return null;
	}

	/// <summary>
	/// One frame: Start on each new script, Update on each active one, then destroys and a
	/// requested scene take effect.
	/// </summary>
	public static void Frame()
	{
		var scripts = GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (var s in scripts.Where(s => !s.started)) {
			s.started = true;
			Call(s, "Start");
		}
		foreach (var s in scripts.Where(s => s.gameObject.activeSelf))
			Call(s, "Update");
		foreach (var o in UnityEngine.Object.destroying) {
			o.destroyed = true;
			GameObject.all.Remove(o as GameObject);
		}
		UnityEngine.Object.destroying.Clear();
		if (SceneManager.requested >= 0)
			Load(SceneManager.requested);
	}

	static void Call(MonoBehaviour s, string method)
	{
		s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(s, null);
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds; t += frame)
			Frame();
	}

	/// <summary>
	/// Runs one typed command and gives the screen after it.
	/// </summary>
	public static string Command(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return Screen();
		if (words[0] == "wait") {
			Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			return Screen();
		}
		var button = script.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		if (button == null)
			return words[0] + " is no button here";
		var parameters = button.GetParameters();
		button.Invoke(script, parameters.Length == 0 ? null : new[] { Convert.ChangeType(words[1], parameters[0].ParameterType) });
		Frame();
		return Screen();
	}

	/// <summary>
	/// The scene and its script, each non-empty Text of the script, and its shown objects.
	/// </summary>
	public static string Screen()
	{
		var screen = new StringBuilder("[scene " + scene + ": " + script.GetType().Name + "]\n");
		var shown = new List<string>();
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			var value = field.GetValue(script);
			foreach (var item in value as Array ?? new[] { value }) {
				if (item is Text text && text.text != "")
					screen.Append(text.name + ": " + text.text.TrimEnd('\n').Replace("\n", " | ") + "\n");
				if (item is GameObject g && g.activeSelf)
					shown.Add(g.name);
			}
		}
		return screen.Append("shown: " + string.Join(" ", shown)).ToString();
	}

	static void Main()
	{
		Start();
		Console.WriteLine(Screen());
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Console.WriteLine(Command(line));
			} catch (Exception e) {
				// As Unity's console does, an error is told and the game goes on.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}
}
