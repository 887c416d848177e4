// Stand-in for the Unity engine (not Unity's code): time, input that the host sets, the
// application and its scenes, PlayerPrefs in a file, screen and quality settings, Debug, Resources
// and the web request WWW (a real HTTP GET through .NET's HttpClient, so http_proxy applies).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		static float dt;
		internal static bool inFixed;
		public static float time, timeScale = 1f;
		internal static float fixedDeltaTime = 0.02f;
		public static int frameCount;
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : dt; } }
		internal static void Advance(float realDt) { dt = realDt * timeScale; time += dt; frameCount++; }
		internal static void Reset() { dt = 0; time = 0; timeScale = 1f; frameCount = 0; fixedDeltaTime = 0.02f; inFixed = false; }
	}

	public enum KeyCode { None, Alpha1, Alpha2, B, I, R, W, A, S, D, LeftShift, RightShift, Space, Escape, Return }

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), set = new HashSet<string>(), before = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static string Name(KeyCode k)
		{
			switch (k)
			{
				case KeyCode.Alpha1: return "1";
				case KeyCode.Alpha2: return "2";
				case KeyCode.LeftShift: return "left shift";
				case KeyCode.RightShift: return "right shift";
				case KeyCode.Return: return "return";
				default: return k.ToString().ToLowerInvariant();
			}
		}
		internal static void Reset() { held.Clear(); set.Clear(); before.Clear(); axes.Clear(); }
		internal static void BeginFrame() { before = held; held = new HashSet<string>(set); }

		/// <summary>The host holds a key (by KeyCode or Unity's name, "mouse 0" for a button) from the next frame on.</summary>
		public static void Hold(string key, bool down = true) { if (down) set.Add(key); else set.Remove(key); }
		public static void Hold(KeyCode key, bool down = true) { Hold(Name(key), down); }
		public static void SetAxis(string axis, float value) { axes[axis] = value; }

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !before.Contains(name); }
		public static bool GetKeyUp(string name) { return !held.Contains(name) && before.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp("mouse " + button); }
		public static float GetAxis(string axis) { float v; return axes.TryGetValue(axis, out v) ? v : 0f; }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool quit;
		public static readonly List<string> openedURLs = new List<string>();
		internal static void Reset() { loadedLevel = 0; quit = false; openedURLs.Clear(); }
		/// <summary>Loads scene n at the end of the frame: every object not kept by DontDestroyOnLoad goes, then Engine.OnLoadLevel builds the scene.</summary>
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		public static void OpenURL(string url) { openedURLs.Add(url); }
		public static void Quit() { quit = true; }
	}

	/// <summary>Kept in a file, as Unity keeps them; path may be pointed elsewhere and DeleteAll starts empty.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d-standin", "PlayerPrefs.txt");
		static Dictionary<string, string> Load()
		{
			var d = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0) d[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
				}
			return d;
		}
		static void Save(Dictionary<string, string> d)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			var lines = new List<string>();
			foreach (var p in d) lines.Add(Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value));
			File.WriteAllLines(path, lines);
		}
		static void Set(string key, string value) { var d = Load(); d[key] = value; Save(d); }
		static string Get(string key) { string v; return Load().TryGetValue(key, out v) ? v : null; }
		public static bool HasKey(string key) { return Get(key) != null; }
		public static void DeleteAll() { Save(new Dictionary<string, string>()); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { int v; return int.TryParse(Get(key), out v) ? v : 0; }
		public static string GetString(string key) { return Get(key) ?? ""; }
	}

	public static class Screen
	{
		public static bool lockCursor;
		public static Resolution currentResolution = new Resolution { width = 1280, height = 720, refreshRate = 60 };
		public static Resolution[] resolutions = {
			new Resolution { width = 800, height = 600, refreshRate = 60 },
			new Resolution { width = 1280, height = 720, refreshRate = 60 },
			new Resolution { width = 1920, height = 1080, refreshRate = 60 } };
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			currentResolution = new Resolution { width = width, height = height, refreshRate = currentResolution.refreshRate };
		}
	}

	public static class QualitySettings
	{
		internal static int level = 3;
		public static void SetQualityLevel(int index) { level = Math.Max(0, Math.Min(5, index)); }
		public static int GetQualityLevel() { return level; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Resources
	{
		/// <summary>The folder that text assets load from (name.txt).</summary>
		public static string folder = "Resources";
		static Dictionary<string, Object> registered = new Dictionary<string, Object>();
		internal static void Reset() { registered.Clear(); }
		/// <summary>The host registers a prefab or asset under its Resources path.</summary>
		public static void Register(string path, Object asset) { registered[path] = asset; }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			Object o;
			if (registered.TryGetValue(path, out o)) return type.IsInstanceOfType(o) ? o : null;
			if (Path.HasExtension(path)) return null; // Resources paths carry no extension, so Unity finds nothing
			string file = Path.Combine(folder, path + ".txt");
			if ((type == typeof(Object) || type == typeof(TextAsset)) && File.Exists(file))
				return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
			string n = Path.GetFileName(path);
			if (type == typeof(Sprite)) return new Sprite { name = n };
			if (typeof(Texture).IsAssignableFrom(type)) return new Texture2D { name = n };
			if (type == typeof(TextAsset)) return null;
			Engine.creatingAsset = true;
			try { return new GameObject(n); } finally { Engine.creatingAsset = false; }
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		internal static int pending;
		readonly Task<HttpResponseMessage> request;
		string body, failure;
		bool finished;
		public readonly string url;

		public WWW(string url)
		{
			this.url = url;
			System.Threading.Interlocked.Increment(ref pending);
			request = client.GetAsync(url);
			request.ContinueWith(t => System.Threading.Interlocked.Decrement(ref pending));
		}
		public bool isDone
		{
			get
			{
				if (finished) return true;
				if (!request.IsCompleted) return false;
				if (request.IsFaulted || request.IsCanceled) failure = request.Exception == null ? "canceled" : request.Exception.GetBaseException().Message;
				else
				{
					body = request.Result.Content.ReadAsStringAsync().Result;
					if (!request.Result.IsSuccessStatusCode) failure = (int)request.Result.StatusCode + " " + request.Result.ReasonPhrase;
				}
				finished = true;
				return true;
			}
		}
		public string text { get { return isDone ? body ?? "" : ""; } }
		public string error { get { return isDone ? failure : null; } }
		/// <summary>Form-encodes: spaces become + and other reserved characters %XX.</summary>
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Only imported by the scripts; scenes load through Application.LoadLevel.</summary>
	public static class SceneManager { }
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok, NotInitialized, AnalyticsDisabled }
	public static class Analytics
	{
		public static readonly List<KeyValuePair<string, IDictionary<string, object>>> events = new List<KeyValuePair<string, IDictionary<string, object>>>();
		public static AnalyticsResult CustomEvent(string name, IDictionary<string, object> data)
		{
			events.Add(new KeyValuePair<string, IDictionary<string, object>>(name, data));
			return AnalyticsResult.Ok;
		}
	}
}
