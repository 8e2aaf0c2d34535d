// Stand-in for Unity's engine (UnityEngine): application, saved preferences, input, physics, camera,
// sprites, animators, audio and vibration. Output goes to the console instead of a screen or speaker.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName;

		public static event Action quitting;

		public static void LoadLevel(string name)
		{
			Player.pendingScene = name;
		}

		public static void Quit()
		{
			quitting?.Invoke();
		}
	}

	/// <summary>Kept in a plain text file, one "key value" a line.</summary>
	public static class PlayerPrefs
	{
		private static string file;
		private static Dictionary<string, string> values = new Dictionary<string, string>();

		internal static void Load(string path)
		{
			file = path;
			values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		private static void Set(string key, string value)
		{
			values[key] = value;
			// Every set rewrites the whole file at once; Unity keeps changes in memory until
			// PlayerPrefs.Save or a normal quit.
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}

		private static string Get(string key)
		{
			return values.TryGetValue(key, out string value) ? value : "";
		}

		public static int GetInt(string key)
		{
			return int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
		}

		public static float GetFloat(string key)
		{
			return float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0f;
		}

		public static string GetString(string key)
		{
			return Get(key);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class SerializeField : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Player.Active().Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>Screen units are world units.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			// The point comes back unchanged; Unity converts screen pixels into world space
			// through the camera.
			return position;
		}
	}

	/// <summary>A circle around its object's position.</summary>
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;

		internal float Distance(Vector2 point)
		{
			Vector2 d = point - (Vector2)transform.position;
			return MathF.Sqrt(d.x * d.x + d.y * d.y);
		}

		internal bool Overlaps(Collider2D other)
		{
			return Distance(other.transform.position) < radius + other.radius;
		}
	}

	public static class Physics2D
	{
		public static Collider2D OverlapPoint(Vector2 point)
		{
			return Player.Active().Select(go => go.GetComponent<Collider2D>())
				.Where(c => c != null && c.Distance(point) <= c.radius)
				.OrderBy(c => c.Distance(point)).FirstOrDefault();
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);

		public bool isVisible
		{
			// The sprite counts as visible whenever its object is active; in Unity, visible means
			// some camera renders it.
			get { return gameObject.activeInHierarchy; }
		}
	}

	public class Animator : Behaviour
	{
		public string state;

		public void Play(string stateName)
		{
			// Play only records the state name, and nothing is animated.
			state = stateName;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound: " + gameObject.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("vibrate");
		}
	}
}
