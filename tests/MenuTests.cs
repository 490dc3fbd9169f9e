using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void TheFrameCounterShowsTheFramesPerSecondOrTurnsOffWithoutAText()
	{
		GUISettingss.volumeBG = 0f;
		Host.Boot("Game");
		Seconds(1f);
		// At the fixed frame step, the counter reads 50 frames a second.
		Assert.Equal("50.00", Named("Frame counter").GetComponent<GUIText>().text);
		Frame_Counter alone = new GameObject("Counter without text").AddComponent<Frame_Counter>();
		Host.Frame();
		// A counter without a GUIText logs this message and disables itself.
		Assert.Contains("FramesPerSecond needs a GUIText component!", Output);
		Assert.False(alone.enabled);
	}

	[Fact]
	public void TheNavigationBarOpensEachSceneAndQuitSavesTheSettings()
	{
		GUISettingss.volumeBG = 0f;
		Host.Boot("Instructions");
		Host.Frame();
		foreach (string scene in new[] { "Settings", "About", "Game", "Instructions" })
		{
			Press("Button", scene);
			Assert.Equal(scene, Host.scene);
			Host.Frame();
		}
		GUISettingss.volumeFX = 0.25f;
		GUISettingss.selectionSet = 3;
		GUISettingss.showTable = false;
		// Quit saves the settings. Each Get default differs from the stored value, so a default
		// read back would fail the check.
		Host.Quit();
		Assert.Equal(0.25f, PlayerPrefsx.GetFloat("VolumeFX", 1f));
		Assert.Equal(0f, PlayerPrefsx.GetFloat("VolumeBG", 0.5f));
		Assert.Equal(3, PlayerPrefsx.GetInt("TileSet", 0));
		Assert.False(PlayerPrefsx.GetBool("ShowTable", true));
	}

	[Fact]
	public void SettingsChooseTheNextBoard()
	{
		Host.Boot("Settings");
		Host.Frame();
		Press("SelectionGrid", "Normal", "Insane");
		Press("SelectionGrid", "Shanghai", "Phoenix");
		// Sliders are found by their shown value, which starts at 1 for effects and 0.5 for music.
		// After the first press the effects slider reads 0.3, so "0.5 of" still finds the music
		// slider.
		Press("HorizontalSlider", "1 of", "0.3");
		Press("HorizontalSlider", "0.5 of", "0");
		// The toggle turns Show Table off, so no Board exists in the game.
		Press("Toggle", "Show Table");
		Assert.Equal(0.3f, GUISettingss.volumeFX);
		Assert.Equal(0f, GUISettingss.volumeBG);
		Press("Button", "Game");
		Seconds(0.1f);
		Assert.Contains("sound: New board at volume 0.3", Output);
		// The Insane layout deals more than 200 tiles.
		Assert.True(Tiles().Count > 200);
		Assert.All(Tiles(), tile => Assert.StartsWith("Phoenix ", tile.renderer.material.name));
		Assert.Null(GameObject.Find("Board"));
	}

	[Fact]
	public void SettingsShowANewerVersionAndItsDownloadForThePlatform()
	{
		ServeOwn(Downloads + "/version.txt", "2.1.0.0");
		Application.platform = RuntimePlatform.WindowsPlayer;
		Host.Boot("Intro");
		// 3.5 seconds takes the intro through to the game, where the bar exists.
		Seconds(3.5f);
		Press("Button", "Settings");
		Host.Frame();
		Assert.NotNull(Control("Label", "There is a new game version 2.1.0.0"));
		Press("Button", "Download");
		Assert.Matches("open URL: http://" + Downloads + @"/Windows/\w+\.zip\n", Output);
	}

	[Fact]
	public void TheInstructionsTellHowToPlay()
	{
		Host.Boot("Instructions");
		Host.Frame();
		Assert.NotNull(Control("Label", "Mahjong solitaire is played by matching pairs of identical tiles"));
	}

	[Fact]
	public void TheLockedAboutRefusesAShortOrWrongKeyAndOpensItsLinks()
	{
		GUISettingss.volumeBG = 0f;
		Host.Boot("Intro");
		Seconds(3.5f);
		Press("Button", "About");
		Host.Frame();
		Assert.NotNull(Control("Label", "Version 2.0.0.0"));
		Press("Button", "Unlock");
		Host.Frame();
		Assert.NotNull(Control("Label", "Please fill in each field with a valid \nemail address and key code."));
		Press("TextField", "Email", "player@example.com");
		Press("TextField", "Key Code", "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123");
		Press("Button", "Unlock");
		Host.Frame();
		Assert.NotNull(Control("Label", "Invalid Email or Key Code. \nPlease check and try again."));
		Assert.Equal(false, GUIAbout.unlocked);
		// The array holds pairs of button label and URL pattern, read two at a time.
		string[] links = {
			"Buy Now", @"http://www.games.example/\w+/index.html",
			"Email", "mailto:info@games.example",
			"Website", "http://www.games.example/",
			"SLA", "http://www.games.example/License/License.html",
			"Support", "http://www.games.example/Support/index.html",
			"Blog", "http://www.games.example/Blog/index.html" };
		for (int i = 0; i < links.Length; i += 2)
		{
			Press("Button", links[i]);
			Assert.Matches("open URL: " + links[i + 1] + "\n", Output);
		}
	}

	[Fact]
	public void TheWidgetAboutShowsThePreviewAndItsDownloadUntilKeyR()
	{
		Application.platform = RuntimePlatform.OSXDashboardPlayer;
		Host.Boot("About");
		Host.Frame();
		Assert.NotNull(Control("Label", " Preview"));
		Assert.NotNull(Control("Label", "If you enjoy this widget preview"));
		// The widget preview hides the unlock fields until key r is pressed.
		Assert.Null(Control("TextField", "Email"));
		Press("Button", "Download");
		Assert.Matches(@"open URL: http://www.games.example/\w+/downloads/MacOSX/\w+\.zip", Output);
		Key("r");
		Assert.NotNull(Control("TextField", "Email"));
		Assert.Null(Control("Label", " Preview"));
	}
}
