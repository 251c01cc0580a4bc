// Stand-in for the engine's static services: Time, Input, Random, Screen, Debug, PlayerPrefs,
// Application and Resources. The host sets time and keys through Host.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { A, D, F, J, K, Q, R, S, T, W, Space, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();
		static HashSet<KeyCode> up = new HashSet<KeyCode>();

		internal static void NextFrame()
		{
			down = new HashSet<KeyCode>(pressed);
			up = new HashSet<KeyCode>(released);
			pressed.Clear();
			released.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			pressed.Clear();
			released.Clear();
			down.Clear();
			up.Clear();
		}

		// Key names as the engine spells them: "a", "space", "1" for the top-row digit.
		static KeyCode Named(string name)
		{
			KeyCode key;
			string n = name.Length == 1 && char.IsDigit(name[0]) ? "Alpha" + name : name;
			if (!Enum.TryParse(n, true, out key) || n.All(char.IsDigit))
				throw new ArgumentException("Input Key named: " + name + " is unknown");
			return key;
		}

		public static bool anyKey { get { return held.Count > 0; } }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Named(name)); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Named(name)); }
		public static bool GetKeyUp(string name) { return up.Contains(Named(name)); }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with a fixed value, so each run repeats the same sequence, unlike Unity, which
		/// seeds its generator differently on each start.
		/// </summary>
		internal static System.Random source = new System.Random(1);

		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }
		/// <summary>
		/// max is never returned here, since NextDouble stays below one, unlike Unity's float
		/// Range, which includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }

		[Obsolete("use Random.Range instead.")]
		public static float RandomRange(float min, float max) { return Range(min, max); }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1280 in this stub, unlike Unity, which reports the real screen or window width.
		/// </summary>
		public static int width { get { return 1280; } }
	}

	public static class Debug
	{
		internal static readonly List<string> errors = new List<string>();

		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message)
		{
			errors.Add(message.ToString());
			Console.WriteLine("Error: " + message);
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which writes them to
		/// persistent storage.
		/// </summary>
		static readonly Dictionary<string, object> saved = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return saved.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static bool HasKey(string key) { return saved.ContainsKey(key); }
		public static void DeleteAll() { saved.Clear(); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetString(string key, string value) { saved[key] = value; }
	}

	public static class Application
	{
		internal static bool quit;
		internal static readonly List<string> urls = new List<string>();

		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void Quit() { quit = true; }
		public static void OpenURL(string url) { urls.Add(url); }
	}

	// Assets are files under a "Resources" folder beside the program, found by path without
	// extension; each loads as the asked type, named after its file.
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(root))
				return null;
			string file = Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).FirstOrDefault(f =>
				string.Equals(Path.ChangeExtension(Path.GetRelativePath(root, f), null).Replace('\\', '/'), path, StringComparison.OrdinalIgnoreCase));
			if (file == null)
				return null;
			Type type = systemTypeInstance == typeof(Object) ? (file.EndsWith(".prefab") ? typeof(GameObject) : typeof(TextAsset)) : systemTypeInstance;
			string key = file + "|" + type.Name;
			Object asset;
			if (!loaded.TryGetValue(key, out asset))
			{
				string name = Path.GetFileNameWithoutExtension(file);
				// A prefab loads as an empty object named after its file; nothing inside the file
				// is read, unlike a Unity prefab.
				if (type == typeof(GameObject))
					asset = new GameObject(name, false);
				else
				{
					asset = (Object)Activator.CreateInstance(type, true);
					asset.name = name;
					if (asset is TextAsset)
						((TextAsset)asset).textValue = File.ReadAllText(file);
				}
				loaded[key] = asset;
			}
			return asset;
		}
	}
}
