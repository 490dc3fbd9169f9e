using UnityEngine;
using Xunit;

public class IntroTests : GameTest
{
	[Fact]
	public void TheIntroPlaysReadsTheSettingsLocksWithoutAKeyAndOpensTheGame()
	{
		PlayerPrefsx.SetInt("Level", 2);
		PlayerPrefsx.SetBool("ShowTable", false);
		Host.Boot("Intro");
		// Two seconds in, the intro is still playing. By 3.5 seconds the game has opened.
		Seconds(2f);
		Assert.Equal("Intro", Host.scene);
		Assert.Contains("movie: Intro movie", Output);
		Assert.Contains("sound: Intro sound", Output);
		// The default served files announce no newer version.
		Assert.Null(Control("Label", "There is a new game version"));
		Seconds(1.5f);
		Assert.Equal("Game", Host.scene);
		Assert.Equal(2, GUISettingss.selectionLevel);
		Assert.False(GUISettingss.showTable);
		Assert.Equal(false, GUIAbout.unlocked);
	}

	[Fact]
	public void AStoredWrongKeyIsRefusedWithItsMessage()
	{
		PlayerPrefsx.SetString("Email", "player@example.com");
		PlayerPrefsx.SetString("KeyCode", "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123");
		Host.Boot("Intro");
		Seconds(2f);
		Assert.NotNull(Control("Label", "Email or KeyCode is not correct."));
		Assert.Equal(false, GUIAbout.unlocked);
	}

	[Fact]
	public void WhenTheChecksNeverEndTheGameOpensLockedAfterFifteenSeconds()
	{
		// With the stored settings never loaded, the checks stay pending, so only the
		// fifteen-second timeout moves on. 14.9 and 15.1 seconds bracket it.
		PlayerPrefsx.loaded = false;
		Host.Boot("Intro");
		Seconds(14.9f);
		Assert.Equal("Intro", Host.scene);
		Seconds(0.2f);
		Assert.Equal("Game", Host.scene);
		Assert.Equal(false, GUIAbout.unlocked);
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, "2.0.0.0", "Download", @"Windows/\w+\.zip")]
	[InlineData(RuntimePlatform.OSXPlayer, "2.0.0.0", "Download Updater", @"MacOSX/\w+_Updater\.zip")]
	[InlineData(RuntimePlatform.OSXPlayer, "1.9.0.0", "Download", @"MacOSX/[A-Za-z]+\.zip")]
	public void ANewerVersionShowsTheNoticeAndTheDownloadForThePlatform(RuntimePlatform platform, string previous, string button, string file)
	{
		ServeOwn(Downloads + "/version.txt", "2.1.0.0", Downloads + "/preversion.txt", previous);
		Application.platform = platform;
		Host.Boot("Intro");
		Seconds(2f);
		Assert.NotNull(Control("Label", "There is a new game version 2.1.0.0"));
		Assert.Equal(button, Control("Button", "Download").text);
		Press("Button", "Download");
		// The trailing newline makes the pattern cover the whole opened URL.
		Assert.Matches("open URL: http://" + Downloads + "/" + file + "\n", Output);
	}

	[Fact]
	public void OnTheWidgetTheLicenceIsReadThroughTheWidgetPage()
	{
		Application.platform = RuntimePlatform.OSXDashboardPlayer;
		Host.Boot("Intro");
		Seconds(2.1f);
		// On the widget, the settings are read through page script. The answers come back through
		// the callbacks, which this test calls directly.
		Assert.Contains("widget call: widget.setPreferenceForKey(2.0.0.0, Version)", Output);
		Assert.Contains("widget eval: document.getElementById('UnityEmbed').SendMessage( 'IntroLogo', '_EmailCallback', widget.preferenceForKey('Email'));", Output);
		Assert.Contains("widget eval: document.getElementById('UnityEmbed').SendMessage( 'IntroLogo', '_KeyCodeCallback', widget.preferenceForKey('KeyCode'));", Output);
		PlayIntroSound intro = Find<PlayIntroSound>();
		intro._EmailCallback("player@example.com");
		intro._KeyCodeCallback("ABCDEFGHIJKLMNOPQRSTUVWXYZ0123");
		Seconds(1f);
		Assert.Equal("Email or KeyCode is not correct.", intro.messageString);
		Assert.Equal(false, GUIAbout.unlocked);
	}
}
