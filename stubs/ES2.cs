// Working replacement for the Easy Save 2 plugin (ES2), written from datamanager's calls: it keeps
// each key's array on one line of a plain-text file, in the working folder as es2save.txt or
// wherever the environment variable ES2_FILE points.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

public static class ES2
{
	static string file { get { return Environment.GetEnvironmentVariable("ES2_FILE") ?? "es2save.txt"; } }

	static Dictionary<string, string> Read()
	{
		var keys = new Dictionary<string, string>();
		if (File.Exists(file))
			foreach (var line in File.ReadAllLines(file))
				keys[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		return keys;
	}

	static void Write(string key, System.Collections.IEnumerable values, string head)
	{
		var keys = Read();
		keys[key] = head + string.Join(" ", values.Cast<object>().Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));
		File.WriteAllLines(file, keys.Select(k => k.Key + "=" + k.Value));
	}

	static T[] Values<T>(string text)
	{
		return text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(v => (T)Convert.ChangeType(v, typeof(T), CultureInfo.InvariantCulture)).ToArray();
	}

	public static bool Exists(string key) { return Read().ContainsKey(key); }

	public static void Save<T>(T[] value, string key) { Write(key, value, ""); }

	// A 2D array's line starts with its two lengths and a semicolon, then the values row by row.
	public static void Save<T>(T[,] value, string key) { Write(key, value, value.GetLength(0) + " " + value.GetLength(1) + ";"); }

	public static T[] LoadArray<T>(string key) { return Values<T>(Read()[key]); }

	public static T[,] Load2DArray<T>(string key)
	{
		var parts = Read()[key].Split(';');
		var size = Values<int>(parts[0]);
		var values = Values<T>(parts[1]);
		var array = new T[size[0], size[1]];
		for (int i = 0; i < values.Length; i++)
			array[i / size[1], i % size[1]] = values[i];
		return array;
	}
}
