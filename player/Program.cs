/*
 * Main runs one loop on the calling thread, while a background thread reads standard input and
 * puts each line into a concurrent queue. The loop handles one queued command at a time and steps
 * an engine frame only when the queue is empty. Commands that act on the game (click, type, key,
 * pause, resume) step one frame afterwards, so their effect is processed before the next command
 * is read. The loop ends on quit, when the engine is quitting, or once input has closed and every
 * queued line has been handled.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: Unity's part and no more. Fills the scene registry, loads the Title scene, runs frames in
/// real time and reads the player's input from standard input, one command a line:
/// click NAME, type NAME TEXT, key Escape, show, pause, resume, wait SECONDS, quit.
/// </summary>
public static class Program
{
	static readonly ConcurrentQueue<string> s_Lines = new ConcurrentQueue<string>();
	/// <summary>
	/// The reader thread sets this after queueing its last line.
	/// </summary>
	static bool s_bInputClosed;

	public static int Main(string[] args)
	{
		Scenes.Register();
		SceneManager.LoadScene(LoadingController.TitleScene);
		new Thread(ReadInput) { IsBackground = true }.Start();

		while (!Application.isQuitting)
		{
			string line;
			// Queued lines are handled first and the closed flag is checked only after a failed
			// dequeue, so lines left when input closes still run.
			if (s_Lines.TryDequeue(out line))
			{
				if (!Command(line.Trim()))
					break;
			}
			else if (s_bInputClosed)
				break;
			else
				Frame();
		}
		return 0;
	}

	static void ReadInput()
	{
		string line;
		while ((line = Console.ReadLine()) != null)
			s_Lines.Enqueue(line);
		s_bInputClosed = true;
	}

	static void Frame()
	{
		Engine.Step();
		// Sleeping one frame time after each step keeps frames near real-time pace.
		Thread.Sleep((int)(Engine.FrameTime * 1000f));
	}

	static bool Command(string line)
	{
		// The split keeps at most three parts, so the text of type keeps its spaces: "type Name
		// hello world" gives Name and "hello world".
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		switch (words[0])
		{
		case "quit":
			return false;
		case "wait":
			float fSeconds = words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 1f;
			// Frames run until their summed time reaches the seconds: wait 0.5 with a 0.02 frame
			// time runs about 25 frames.
			for (float f = 0f; f < fSeconds && !Application.isQuitting; f += Engine.FrameTime)
				Frame();
			break;
		case "show":
			Console.Write(Show());
			break;
		case "pause":
		case "resume":
			Engine.Pause(words[0] == "pause");
			Frame();
			break;
		case "key":
			KeyCode key;
			if (words.Length > 1 && Enum.TryParse(words[1], true, out key))
				Input.PressKey(key);
			Frame();
			break;
		case "click":
		case "type":
			GameObject go = words.Length > 1 ? FindActive(words[1]) : null;
			if (go == null)
			{
				Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : ""));
				break;
			}
			if (words[0] == "click")
				NGUITools.Click(go);
			else
			{
				UIInput input = go.GetComponent<UIInput>();
				if (input != null)
					input.value = words.Length > 2 ? words[2] : string.Empty;
			}
			Frame();
			break;
		default:
			Console.WriteLine("commands: click NAME, type NAME TEXT, key Escape, show, pause, resume, wait SECONDS, quit");
			break;
		}
		return true;
	}

	static GameObject FindActive(string name)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			if (go.name == name && go.activeInHierarchy)
				return go;
		return null;
	}

	/// <summary>The active UI: object names, label texts and sprite names, indented by depth.</summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene " + SceneManager.GetActiveScene().name);
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
			if (go.transform.parent == null)
				Show(sb, go.transform, 0);
		return sb.ToString();
	}

	static void Show(StringBuilder sb, Transform t, int depth)
	{
		// An inactive object is left out together with its whole subtree.
		if (!t.gameObject.activeSelf)
			return;
		sb.Append(' ', depth * 2).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null)
			sb.Append(" \"").Append(label.text).Append('"');
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null)
			sb.Append(" [").Append(sprite.spriteName).Append(']');
		sb.AppendLine();
		for (int i = 0; i < t.childCount; i++)
			Show(sb, t.GetChild(i), depth + 1);
	}
}
