// The start's scenes: each is built from the game's own classes, with what Unity's inspector set
// in their public fields. Art is a blank placeholder: materials, clips and movies have a name only.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The order fixes what each index stands for: Fondos[i] and the i-th of Materials to
	/// Materials5 come from the same set name.
	/// </summary>
	private static readonly string[] sets = { "Shanghai", "Phoenix", "Aquarella", "Emperor", "Dragon" };

	public static void Register()
	{
		Host.Register("Intro", Intro);
		Host.Register("Game", Game);
		Host.Register("Settings", Menu<GUISettingss>);
		Host.Register("Instructions", Menu<GUIInstructions>);
		Host.Register("About", About);
	}

	private static void Intro()
	{
		GameObject logo = new GameObject("IntroLogo");
		// At the fixed step of 0.02 s, this 3-second movie counts as playing for 150 frames.
		logo.AddComponent<PlayIntroSound>().MyVideoTexture = Movie("Intro movie", 3f);
		logo.AddComponent<AudioSource>().clip = Clip("Intro sound", 3f);
	}

	private static void Game()
	{
		new GameObject("Board").AddComponent<Renderer>();
		GameObject board = new GameObject("Tiles");
		CreateTiles tiles = board.AddComponent<CreateTiles>();
		board.AddComponent<AudioSource>();
		tiles.Tile = Tile();
		tiles.Fondos = new Material[sets.Length];
		for (int set = 0; set < sets.Length; set++)
			tiles.Fondos[set] = new Material { name = sets[set] + " table" };
		tiles.Materials = Faces(sets[0]);
		tiles.Materials2 = Faces(sets[1]);
		tiles.Materials3 = Faces(sets[2]);
		tiles.Materials4 = Faces(sets[3]);
		tiles.Materials5 = Faces(sets[4]);
		tiles.cleared = Hidden("Cleared");
		tiles.blocked = Hidden("Blocked");
		tiles.myhalo = new GameObject("Halo").AddComponent<Light>();
		tiles.intro = Clip("New board", 2f);
		tiles.ending = Clip("Ending", 3f);
		tiles.koin = Clip("Coin", 1f);

		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		MusicPlayer player = music.AddComponent<MusicPlayer>();
		player.songbanner = new GameObject("Song banner").AddComponent<GUIText>();
		player.artistbanner = new GameObject("Artist banner").AddComponent<GUIText>();

		GameObject counter = new GameObject("Frame counter");
		counter.AddComponent<GUIText>();
		counter.AddComponent<Frame_Counter>();
		new GameObject("Navigation").AddComponent<GUINavegation>();
	}

	private static void Menu<T>() where T : MonoBehaviour, new()
	{
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<T>();
		menu.AddComponent<GUINavegation>();
	}

	private static void About()
	{
		GameObject about = new GameObject("About");
		about.AddComponent<GUIAbout>().VideoLogo = Movie("Logo movie", 5f);
		about.AddComponent<GUINavegation>();
	}

	private static GameObject Tile()
	{
		GameObject tile = new GameObject("Tile");
		tile.AddComponent<Renderer>().material = new Material { name = "Tile" };
		tile.AddComponent<AudioSource>();
		TileController controller = tile.AddComponent<TileController>();
		controller.select = Clip("Select", 0.2f);
		controller.match = Clip("Match", 0.5f);
		controller.gris = Color.grey;
		GameObject sparkles = new GameObject("Sparkles");
		sparkles.AddComponent<ParticleEmitter>();
		sparkles.transform.parent = tile.transform;
		// The tile and its Sparkles child are taken out of the scene's objects, so they are never
		// started, updated or shown; only the copies made by Instantiate join the scene.
		Host.MakePrefab(tile);
		return tile;
	}

	private static Material[] Faces(string set)
	{
		// 48 faces per set, numbered from 1: "Shanghai 1" to "Shanghai 48".
		Material[] faces = new Material[48];
		for (int face = 0; face < faces.Length; face++)
			faces[face] = new Material { name = set + " " + (face + 1) };
		return faces;
	}

	private static GameObject Hidden(string name)
	{
		GameObject hidden = new GameObject(name);
		hidden.AddComponent<Renderer>().material = new Material { name = name };
		// Inactive from the start: GameObject.Find and show skip it, so it is reached only through
		// the field set here.
		hidden.active = false;
		return hidden;
	}

	private static AudioClip Clip(string name, float length)
	{
		// The length decides how long AudioSource.isPlaying stays true after Play.
		return new AudioClip { name = name, length = length };
	}

	private static MovieTexture Movie(string name, float duration)
	{
		return new MovieTexture { name = name, duration = duration };
	}
}
