// Stand-in for the rest of the Unity engine that the game's scripts call (not the engine): values, screen,
// application, saved preferences, resources, sound, animator parameters, input and the profiler.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color yellow => new Color(1, 0.92f, 0.016f);
		public static Color white => new Color(1, 1, 1);
		public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public override string ToString() => FormattableString.Invariant($"({x:F5}, {y:F5}, {z:F5}, {w:F5})");
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString() => FormattableString.Invariant($"(x:{x:F3}, y:{y:F3}, width:{width:F3}, height:{height:F3})");
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static int sleepTimeout;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
		/// <summary>Set once the game has asked to end; the player then stops.</summary>
		public static bool quitting;
		/// <summary>
		/// Here Quit only sets the flag that Player reads. In Unity, Application.Quit ends the
		/// running player, and quitting is an event, not a field.
		/// </summary>
		public static void Quit() => quitting = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>Makes the numbers repeatable (tests).</summary>
		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? random.Next(minInclusive, maxExclusive) : minInclusive;
	}

	/// <summary>Kept in a JSON file at <see cref="path"/>, written on Save (the player saves once more when it ends, as Unity does on quit).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values = new Dictionary<string, JsonElement>();
		static string file;

		/// <summary>The file; setting it loads what the file holds.</summary>
		public static string path
		{
			get => file;
			set
			{
				file = value;
				values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
			}
		}

		static void Set(string key, object value) => values[key] = JsonSerializer.SerializeToElement(value);

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) => values.Remove(key);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key) => values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out int i) ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : 0f;
		public static string GetString(string key) => values.TryGetValue(key, out JsonElement v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";

		public static void Save()
		{
			if (file != null)
				File.WriteAllText(file, JsonSerializer.Serialize(values));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object
	{
		internal long size;
	}

	public class Sprite : Object
	{
		public Texture texture;
	}

	public class AudioClip : Object { }

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>Resources/&lt;path&gt;.txt as a TextAsset or Resources/&lt;path&gt;.png as a Sprite, from the game's output; null when neither is there.</summary>
		public static Object Load(string path) => Load<TextAsset>(path) ?? (Object)Load<Sprite>(path);

		public static T Load<T>(string path) where T : Object
		{
			// Only a TextAsset from a .txt file and a Sprite from a .png file are found, read from
			// disk and cached by path. Unity's Resources.Load loads any asset type from the built
			// resources.
			string ext = typeof(T) == typeof(TextAsset) ? ".txt" : typeof(T) == typeof(Sprite) ? ".png" : null;
			string file = Path.Combine(Application.dataPath, "Resources", path + ext);
			if (ext == null || !File.Exists(file))
				return null;
			if (!loaded.TryGetValue(file, out Object asset))
			{
				string name = Path.GetFileName(path);
				asset = ext == ".txt"
					? new TextAsset { name = name, text = File.ReadAllText(file) }
					: new Sprite { name = name, texture = new Texture { name = name, size = new FileInfo(file).Length } };
				loaded[file] = asset;
			}
			return asset as T;
		}

		/// <summary>
		/// This returns only assets loaded through Load, and a sprite counts as its texture when
		/// Texture is asked for. Unity's version returns every loaded object of the type, including
		/// scene objects and hidden ones.
		/// </summary>
		public static Object[] FindObjectsOfTypeAll(Type type) =>
			loaded.Values.Select(a => a is Sprite s && type == typeof(Texture) ? s.texture : a).Where(type.IsInstanceOfType).ToArray();
	}

	public static class Profiler
	{
		/// <summary>
		/// This gives a texture's .png file length and 0 for anything else, whereas Unity reports
		/// the object's native memory use.
		/// </summary>
		public static int GetRuntimeMemorySize(Object o) => (int)((o as Texture)?.size ?? 0);
	}

	/// <summary>No sound here: a source only keeps its state.</summary>
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying;
		public AudioClip lastClip;
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void UnPause() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => lastClip = clip;
	}

	/// <summary>Keeps its bool and int parameters.</summary>
	public class Animator : Behaviour
	{
		public readonly SortedDictionary<string, object> parameters = new SortedDictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
		public void SetInteger(string name, int value) => parameters[name] = value;
		public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static KeyCode? next, down;

		/// <summary>The host's part: the key counts as pressed during the next frame.</summary>
		public static void Press(KeyCode key) => next = key;

		internal static void BeginFrame() { down = next; next = null; }

		public static bool GetKeyDown(KeyCode key) => down == key;
	}
}
