// The start: plays Unity's part. It builds the scenes, runs frames at 30 a second and takes
// typed commands, one a line.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using ObveZa.Scene.Main;

namespace ObveZa.Example
{
	/// <summary>
	/// Runs the game on the main thread. A console thread queues typed lines, and each pass of the
	/// loop runs every queued command and then steps one frame.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Each step advances game time by a fixed thirtieth of a second, however long the pass
		/// really took.
		/// </summary>
		const float Frame = 1f / 30f;

		public static void Main()
		{
			// The server is set only when none is given, so every JsonOperation posts to this
			// local server instead of the URL in the game code.
			if(Environment.GetEnvironmentVariable("OBVEZA_SERVER") == null) Environment.SetEnvironmentVariable("OBVEZA_SERVER", "http://127.0.0.1:8080");
			BlockingCollection<string> lines = new BlockingCollection<string>();
			// The reader thread is a background thread, so it can't keep the process alive. When
			// input ends, ReadLine gives null and the queued quit stops the loop.
			new Thread(() =>
			{
				string line;
				while((line = Console.ReadLine()) != null) lines.Add(line);
				lines.Add("quit");
			}) { IsBackground = true }.Start();
			Scenes.Start();
			Console.WriteLine("Commands: load SCENE, frames N, tap, send PATH MESSAGE, input PATH TEXT, show, quit");
			while(true)
			{
				string line;
				// TryTake never blocks, so frames keep running while nobody types. A false from
				// Run returns from Main and ends the program.
				while(lines.TryTake(out line))
					if(!Run(line.Trim())) return;
				Engine.Step(Frame);
				Thread.Sleep(33);
			}
		}

		/// <summary>
		/// Gives false only for quit. An exception from a command, such as a missing argument or an
		/// unknown scene name in Enum.Parse, is printed and the loop goes on.
		/// </summary>
		static bool Run(string line)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) return true;
			try
			{
				switch(words[0])
				{
				case "quit":
					return false;
				case "load":
					SceneManager.Load((SceneManager.Scene)Enum.Parse(typeof(SceneManager.Scene), words[1]));
					break;
				case "frames":
					// Short pauses give the server's answers time to come.
					for(int i = int.Parse(words[1]); i > 0; i--) { Engine.Step(Frame); Thread.Sleep(2); }
					break;
				case "tap":
					Tap();
					break;
				case "send":
					// The last word is the message and the words between form the path, so paths
					// with spaces work: "send UI Root/Pause OpenFinish" sends OpenFinish to UI
					// Root/Pause.
					Find(string.Join(" ", words, 1, words.Length - 2)).SendMessage(words[words.Length - 1]);
					break;
				case "input":
					// Here the path is one word and the rest of the line is the text: "input
					// NameInput Player One" sets "Player One".
					Find(words[1]).GetComponent<UIInput>().text = string.Join(" ", words.Skip(2));
					break;
				case "show":
					Console.Write(Show());
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
				}
			}
			catch(Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
			return true;
		}

		static GameObject Find(string path)
		{
			GameObject go = GameObject.Find(path);
			if(go == null) throw new ArgumentException("no active object at " + path);
			return go;
		}

		// One touch at the screen's centre, Began then Ended on the next frame.
		public static void Tap()
		{
			// Integer halves, so a 640 by 1136 screen gives (320, 568).
			Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
			Engine.SetTouches(new Touch(centre, TouchPhase.Began));
			Engine.Step(Frame);
			Engine.SetTouches(new Touch(centre, TouchPhase.Ended));
			Engine.Step(Frame);
			// Clearing the touches leaves no finger down after the tap, which takes two frames in
			// all.
			Engine.SetTouches();
		}

		// What the screen would show: each active object's path with what it displays.
		public static string Show()
		{
			StringBuilder sb = new StringBuilder();
			foreach(GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
			{
				string path = go.name;
				// Walks up the parents to prefix their names, e.g. UI Root/Center/Score.
				for(Transform t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
				sb.Append(path);
				UILabel label = go.GetComponent<UILabel>();
				if(label != null) sb.Append(" label=\"" + label.text + "\"");
				UISprite sprite = go.GetComponent<UISprite>();
				if(sprite != null) sb.Append(" sprite=" + sprite.spriteName);
				GUIText text = go.GetComponent<GUIText>();
				// Line breaks become " | " so each object stays on one output line.
				if(text != null) sb.Append(" text=\"" + text.text.Replace("\n", " | ") + "\"");
				AudioSource audio = go.GetComponent<AudioSource>();
				if(audio != null && audio.isPlaying) sb.Append(audio.mute ? " playing (muted)" : " playing");
				UnityEngine.Camera camera = go.GetComponent<UnityEngine.Camera>();
				if(camera != null) sb.Append(" rect=" + camera.rect);
				sb.AppendLine();
			}
			return sb.ToString();
		}
	}
}
