// The start: a console program doing the engine host's part. It boots the Intro scene and runs
// frames from the commands typed on standard input, one a line; see README.md.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Numbers are read and printed with '.' as the decimal point whatever the machine's
		// locale, so "wait 1.5" and the printed positions and colours read the same everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Length > 0)
		{
			RuntimePlatform platform;
			// Names are matched case-sensitively, and a number such as "2" is also accepted, even
			// one that names no platform.
			if (!Enum.TryParse(args[0], out platform))
			{
				Console.WriteLine("Unknown platform " + args[0]);
				return 2;
			}
			Application.platform = platform;
		}
		Scenes.Register();
		Host.Boot("Intro");
		string line;
		// End of input ends the run as "quit" does; either way Host.Quit still runs.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// At most three words are kept: the third holds the rest of the line, so "press 4 two
			// words" gives the text "two words".
			if (line.Trim() != "" && !Run(line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries)))
				Console.WriteLine("Cannot read: " + line);
		}
		Host.Quit();
		return 0;
	}

	private static bool Run(string[] words)
	{
		int number = 0;
		float seconds = 0;
		GameObject target = null;
		if (words[0] == "wait" && (words.Length == 1 || float.TryParse(words[1], out seconds)))
		{
			// frame == 0 makes at least one frame run, for a bare "wait" or a time under half a
			// step. With the step of 0.02, "wait 1" runs 50 frames.
			for (int frame = 0; frame == 0 || frame < Math.Round(seconds / Host.step); frame++)
				Host.Frame();
		}
		else if (words[0] == "show" && words.Length == 1)
			Show();
		else if (words[0] == "click" && words.Length == 2 && int.TryParse(words[1], out number) && (target = Find(number)) != null)
			Host.Click(target);
		else if (words[0] == "key" && words.Length == 2)
			Host.Key(words[1]);
		else if (words[0] == "press" && words.Length >= 2 && int.TryParse(words[1], out number))
			Host.Press(number, words.Length == 3 ? words[2] : "");
		else
			return false;
		// Clicks, keys and presses are only queued, and Host.Frame clears them at its end, so one
		// frame runs now to deliver them; show leaves game time as it is.
		if (words[0] != "wait" && words[0] != "show")
			Host.Frame();
		return true;
	}

	/// <summary>
	/// Only active objects are found, so a number from show whose object has since been hidden is
	/// refused as unreadable.
	/// </summary>
	private static GameObject Find(int id)
	{
		foreach (GameObject live in Host.Objects)
		{
			if (live.active && live.GetInstanceID() == id)
				return live;
		}
		return null;
	}

	private static void Show()
	{
		Console.WriteLine("Scene " + Host.scene);
		foreach (GameObject live in Host.Objects)
		{
			if (!live.active)
				continue;
			string where = live.GetInstanceID() + " " + live.name + " at " + live.transform.position;
			Renderer renderer = live.renderer;
			if (renderer != null && renderer.enabled)
				Console.WriteLine(where + ": " + (renderer.material ? renderer.material.name + " " + renderer.material.color : "no material"));
			GUIText text = live.GetComponent<GUIText>();
			if (text != null)
				Console.WriteLine(where + ": text \"" + Escape(text.text) + "\"");
			Light light = live.GetComponent<Light>();
			if (light != null && light.enabled)
				Console.WriteLine(where + ": light of intensity " + light.intensity.ToString("F2"));
		}
		Console.WriteLine("Ambient light " + RenderSettings.ambientLight);
		// These are the controls drawn by the last frame's OnGUI; their numbers are what "press"
		// takes.
		foreach (Host.Control control in Host.Controls)
			Console.WriteLine("[" + control.number + "] " + control.kind + " \"" + Escape(control.text) + "\" at " + control.rect);
	}

	private static string Escape(string text)
	{
		// Newlines are written as \n so that each item stays on one output line.
		return text == null ? "" : text.Replace("\n", "\\n");
	}
}
