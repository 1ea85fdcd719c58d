// Stand-in for the Unity engine (headless): time, screen, input, application, log, saved
// preferences, HTTP, and sound sources that keep their state without a sound device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 640;
		public static int height { get; internal set; } = 960;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	public static class Input
	{
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		// No browser here.
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		static void Write(object message, LogType type)
		{
			Console.WriteLine(type + ": " + message);
			if(Application.logCallback != null) Application.logCallback(message + "", Environment.StackTrace, type);
		}
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }
	}

	// Kept in the JSON file that PLAYERPREFS names (PlayerPrefs.json in the working folder by default).
	public static class PlayerPrefs
	{
		class Data { public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>(); }
		static Data data;
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.json"; } }
		static Data Current
		{
			get
			{
				if(data == null) data = File.Exists(Path) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(Path)) : new Data();
				return data;
			}
		}
		internal static void Reload() { data = null; }
		public static int GetInt(string key, int defaultValue = 0) { int v; return Current.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Current.ints[key] = value; }
		public static string GetString(string key, string defaultValue = "") { string v; return Current.strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Current.strings[key] = value; }
		public static void Save() { File.WriteAllText(Path, JsonSerializer.Serialize(Current)); }
	}

	public static class Profiler
	{
		public static long usedHeapSize { get { return GC.GetTotalMemory(false); } }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / 1048576); } }
		public static string deviceUniqueIdentifier
		{
			get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + Environment.UserName))).ToLowerInvariant(); }
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// Posts the form over HTTP; isDone turns true when the answer or the error has come.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return task.IsCompleted; } }
		public WWW(string url, WWWForm form)
		{
			task = Post(url, form);
		}
		async Task Post(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				text = await response.Content.ReadAsStringAsync();
				if(!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch(Exception e)
			{
				error = e.Message;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1f;
		public bool mute;
		public bool loop;
		// Stands in for the clip's length: a source that doesn't loop stops after it.
		public float length = 1f;
		float time;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; time = 0; }
		public void Stop() { isPlaying = false; }
		void Update()
		{
			// Playback time here ignores pitch, while in Unity pitch changes the playback speed
			// and so when a clip ends.
			if(isPlaying && !loop && (time += Time.deltaTime) >= length) isPlaying = false;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
