// Stand-in for Unity's static services (UnityEngine): time, levels, log, input set by the host,
// a 800 x 480 screen, PlayerPrefs kept in a file, random numbers, ray casts and Social.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f, deltaTime, time;
		public static int frameCount;
	}

	public static class Application
	{
		public static int loadedLevel;

		// The level loads at the end of the frame.
		public static void LoadLevel(int index) => Engine.pendingLevel = index;

		public static void Quit() => Engine.quit = true;

		public static void OpenURL(string url) => Console.WriteLine("Open URL " + url);

		// A blank one-pixel PNG, the format Unity writes whatever the name.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
			Console.WriteLine("Screenshot " + filename);
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
	}

	// The host sets what is pressed for one frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool mouseDown;
		public static Vector3 mousePosition;
		public static int touchCount => touches.Length;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	public static class Screen
	{
		public const int width = 800, height = 480;
	}

	// Kept as KEY=VALUE lines in PlayerPrefs.txt in the working directory, read at first use.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		static void Set(string key, IConvertible value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out string v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteAll()
		{
			values = new Dictionary<string, string>();
			File.Delete(file);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The upper bound is left out.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Physics
	{
		public static List<int[]> ignoredLayers = new List<int[]>();

		public static void IgnoreLayerCollision(int layer1, int layer2) => ignoredLayers.Add(new[] { layer1, layer2 });

		// The nearest active box collider that a ray along +z meets within the distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = distance };
			foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).Where(c => c != null))
			{
				Vector3 d = c.transform.position - ray.origin;
				float near = d.z - c.size.z / 2;
				if (Math.Abs(d.x) <= c.size.x / 2 && Math.Abs(d.y) <= c.size.y / 2 && near >= 0 && near <= hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}
