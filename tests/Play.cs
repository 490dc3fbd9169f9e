using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Runs the game as the player does: the player's scene builders and the stand-in's frame loop, with
// the stand-in web servers serving stubs/www, or a folder of a test's own. Each test starts afresh:
// its own stored settings, default settings and platform, and its output captured.
public abstract class GameTest : IDisposable
{
	public static readonly string Root = FindRoot(AppContext.BaseDirectory);
	private static readonly string Www = Path.Combine(Root, "stubs", "www");
	// The served folder of the published version files.
	protected static readonly string Downloads = Path.GetRelativePath(Www, Path.GetDirectoryName(Directory.GetFiles(Www, "version.txt", SearchOption.AllDirectories)[0]));
	private static Process server;
	private static string served;
	private readonly StringWriter output = new StringWriter();

	static GameTest()
	{
		Scenes.Register();
		// Kills the web server when the test process exits.
		AppDomain.CurrentDomain.ProcessExit += (sender, args) => Stop();
	}

	protected GameTest()
	{
		// Each test stores its settings in a file of its own, so none leak into the next test.
		Host.prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Application.platform = RuntimePlatform.OSXPlayer;
		GUISettingss.volumeFX = 1f;
		GUISettingss.volumeBG = 0.5f;
		GUISettingss.showTable = true;
		GUISettingss.selectionLevel = 0;
		GUISettingss.selectionSet = 0;
		// Marks the stored settings as loaded so that the intro's checks can finish. A test sets
		// this to false to keep them pending.
		PlayerPrefsx.loaded = true;
		Serve(Www);
		Console.SetOut(output);
	}

	public void Dispose()
	{
		File.Delete(Host.prefsFile);
	}

	protected string Output
	{
		get { return output.ToString(); }
	}

	// Serves a folder of the test's own: the stubs/www files, with the given files over them.
	protected static void ServeOwn(params string[] pathsAndContents)
	{
		string folder = Path.Combine(Path.GetTempPath(), "www-" + Guid.NewGuid());
		foreach (string file in Directory.GetFiles(Www, "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(folder, Path.GetRelativePath(Www, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
		}
		for (int i = 0; i < pathsAndContents.Length; i += 2)
		{
			string path = Path.Combine(folder, pathsAndContents[i]);
			// Null content removes that file instead of writing it.
			if (pathsAndContents[i + 1] == null)
				File.Delete(path);
			else
				File.WriteAllText(path, pathsAndContents[i + 1]);
		}
		Serve(folder);
	}

	protected static void Seconds(float seconds)
	{
		// Runs round(seconds / step) frames.
		for (int frame = 0; frame < Math.Round(seconds / Host.step); frame++)
			Host.Frame();
	}

	protected static void Click(Component target)
	{
		Host.Click(target.gameObject);
		Host.Frame();
	}

	protected static void Key(string name)
	{
		Host.Key(name);
		Host.Frame();
	}

	protected static Host.Control Control(string kind, string text)
	{
		// Text is matched as a substring, and the first match wins. With no match the result is
		// null, and Press then fails.
		return Host.Controls.FirstOrDefault(control => control.kind == kind && control.text.Contains(text));
	}

	protected static void Press(string kind, string text, string value = "")
	{
		Host.Press(Control(kind, text).number, value);
		Host.Frame();
	}

	protected static T Find<T>() where T : Component
	{
		return Host.Objects.Select(live => live.GetComponent<T>()).FirstOrDefault(component => component != null);
	}

	protected static GameObject Named(string name)
	{
		return Host.Objects.First(live => live.name == name);
	}

	// The tiles on the board: live, active and drawn.
	protected static List<TileController> Tiles()
	{
		return Host.Objects.Where(live => live.active && live.renderer && live.renderer.enabled)
			.Select(live => live.GetComponent<TileController>()).Where(tile => tile != null).ToList();
	}

	protected static int[] Cell(Component tile)
	{
		Vector3 position = tile.transform.position;
		// Turns a position back into {row, column, floor}. For example, (17.2, 1, 12.32) gives {8,
		// 4, 1}.
		return new int[] { (int)Math.Round(position.x / 2.15f), (int)Math.Round(position.z / 3.08f), (int)Math.Round(position.y) };
	}

	protected static object Get(UnityScript.Lang.Array[] grid, int row, int column, int floor)
	{
		// Only the row wraps modulo 20, so row −1 reads row 19. Columns and floors do not wrap,
		// and Set wraps nothing.
		return ((IList)grid[(row + 20) % 20][column])[floor];
	}

	protected static void Set(UnityScript.Lang.Array[] grid, int row, int column, int floor, object value)
	{
		((IList)grid[row][column])[floor] = value;
	}

	protected static int Face(int[] cell)
	{
		return (int)Get(CreateTiles.NumsArray, cell[0], cell[1], cell[2]);
	}

	protected static bool Active(int row, int column, int floor)
	{
		return (bool)Get(CreateTiles.ActiveArray, row, column, floor);
	}

	protected static bool Free(int[] cell)
	{
		// A tile is free when at least one row neighbour is empty and nothing lies on top of it.
		return (!Active(cell[0] - 1, cell[1], cell[2]) || !Active(cell[0] + 1, cell[1], cell[2])) && !Active(cell[0], cell[1], cell[2] + 1);
	}

	// Two free tiles of one face, as a player would pick them, once a blocked board is dealt anew.
	protected static TileController[] FreePair()
	{
		// Waits up to 150 frames for a blocked board to be dealt anew.
		for (int frame = 0; frame < 150 && FreeTwins().Count == 0; frame++)
			Host.Frame();
		return FreeTwins()[0].Take(2).ToArray();
	}

	private static List<IGrouping<int, TileController>> FreeTwins()
	{
		return Tiles().Where(tile => Free(Cell(tile))).GroupBy(tile => Face(Cell(tile))).Where(group => group.Count() > 1).ToList();
	}

	// Leaves only the given cells on the board, each {row, column, floor, face}.
	protected static void Only(params int[][] cells)
	{
		for (int row = 0; row < 20; row++)
		{
			for (int column = 0; column < 10; column++)
			{
				// All twelve floors are cleared, one more than the layout test checks.
				for (int floor = 0; floor < 12; floor++)
				{
					Set(CreateTiles.ActiveArray, row, column, floor, false);
					Set(CreateTiles.NumsArray, row, column, floor, 0);
				}
			}
		}
		foreach (int[] cell in cells)
		{
			Set(CreateTiles.ActiveArray, cell[0], cell[1], cell[2], true);
			Set(CreateTiles.NumsArray, cell[0], cell[1], cell[2], cell[3]);
		}
	}

	private static void Serve(string folder)
	{
		// The running server is reused when the folder is already being served.
		if (served == folder)
			return;
		Stop();
		// Port 0 lets the server choose a port. -u keeps its output unbuffered, so the first line,
		// which ends with the address, arrives at once.
		server = Process.Start(new ProcessStartInfo("python3", "-u stubs/webserver.py \"" + folder + "\" 0") { WorkingDirectory = Root, RedirectStandardOutput = true });
		string line = server.StandardOutput.ReadLine();
		// All of the game's HTTP requests go through this proxy, so any host name is served from
		// the folder.
		Environment.SetEnvironmentVariable("http_proxy", "http://" + line.Substring(line.LastIndexOf(' ') + 1));
		served = folder;
	}

	private static void Stop()
	{
		if (server != null && !server.HasExited)
			server.Kill();
		served = null;
	}

	private static string FindRoot(string folder)
	{
		// Walks up the folders until one holds Game.slnx. The trailing slash is trimmed so that
		// GetDirectoryName climbs a level.
		return File.Exists(Path.Combine(folder, "Game.slnx")) ? folder : FindRoot(Path.GetDirectoryName(folder.TrimEnd('/')));
	}
}
