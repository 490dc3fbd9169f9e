using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MusicTests : GameTest
{
	[Fact]
	public void ASongFromTheListPlaysWithItsBannersForThreeSeconds()
	{
		Host.Boot("Game");
		Seconds(3.5f);
		Assert.Matches("sound: (MorningTea|RiverLanterns|SilkRoad).ogg at volume 0.5", Output);
		Assert.Matches("^Playing \n(Morning Tea|River Lanterns|Silk Road)$", Named("Song banner").GetComponent<GUIText>().text);
		Assert.Matches("^By \n(The Jade Quartet|Mei Chen)$", Named("Artist banner").GetComponent<GUIText>().text);
		Seconds(3f);
		// The banners clear three seconds after the song starts.
		Assert.Equal("", Named("Song banner").GetComponent<GUIText>().text);
		Assert.Equal("", Named("Artist banner").GetComponent<GUIText>().text);
	}

	[Fact]
	public void NoSongPlaysAgainBeforeTheWholeListHasPlayed()
	{
		// Three one-second songs give at least six plays within 26 seconds. Each run of three must
		// hold no repeat.
		ServeOwn("media.example/audio/macjongsongs.txt", "A,One,1\nB,Two,1\nC,Three,1", "media.example/audio/songs/A.ogg", "", "media.example/audio/songs/B.ogg", "", "media.example/audio/songs/C.ogg", "");
		Host.Boot("Game");
		Seconds(26f);
		var songs = Regex.Matches(Output, @"sound: (\w)\.ogg").Select(match => match.Groups[1].Value).ToList();
		Assert.True(songs.Count >= 6);
		Assert.Equal(3, songs.Take(3).Distinct().Count());
		Assert.Equal(3, songs.Skip(3).Take(3).Distinct().Count());
	}

	[Fact]
	public void ServedFilesEndingWithANewlineStillPlayTheirSongs()
	{
		// Both served files end with a newline, which must not break the song URL.
		ServeOwn("media.example/audio/macjongurl.txt", "http://media.example/audio/songs/\n", "media.example/audio/macjongsongs.txt", "A,One,1\n", "media.example/audio/songs/A.ogg", "");
		Host.Boot("Game");
		Seconds(10f);
		Assert.True(Regex.Matches(Output, @"sound: A\.ogg").Count >= 2);
		Assert.DoesNotContain("error", Output);
	}

	[Fact]
	public void AtMusicVolumeZeroNoSongIsFetched()
	{
		GUISettingss.volumeBG = 0f;
		Host.Boot("Game");
		Seconds(7f);
		Assert.DoesNotContain(".ogg", Output);
	}

	[Fact]
	public void WithoutASongListTheBannersAreClearedAndTheGameGoesOn()
	{
		// Null deletes the song list from the served copy.
		ServeOwn("media.example/audio/macjongsongs.txt", null);
		Host.Boot("Game");
		// The banner is preset so that the test can see it being cleared.
		Named("Song banner").GetComponent<GUIText>().text = "Playing \nOld";
		Seconds(7f);
		Assert.Equal("", Named("Song banner").GetComponent<GUIText>().text);
		Assert.DoesNotContain(".ogg", Output);
		Assert.DoesNotContain("error", Output);
		Assert.NotEmpty(Tiles());
	}
}
