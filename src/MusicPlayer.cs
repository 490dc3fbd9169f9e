/*
 * Plays a stream of background songs, one after another. Start launches PlaySongs only when the
 * background volume is above zero. GetNewSong downloads a base address and a song list, picks a
 * random line that has not been played yet, and starts loading that song's .ogg clip. PlaySongs
 * waits until a song name is set, the clip is ready and status is "downloading". It then plays the
 * clip, shows the banners for three seconds, waits the listed duration and asks for the next song.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MusicPlayer : MonoBehaviour
{
	public GUIText songbanner;
	public GUIText artistbanner;
	private string song;
	private int duration;
	private string status;
	private UnityScript.Lang.Array playedSongs = new UnityScript.Lang.Array();
	private WWW www;
	private string tempsong;
	private string tempartist;
	public void Start()
	{
		if(GUISettingss.volumeBG > 0)
			StartCoroutine(PlaySongs());
	}

	/// <summary>
	/// Scans the whole list with object.Equals and reports whether any entry equals the line.
	/// </summary>
	public bool played(object songLine)
	{
		bool found = false;
		for(int i=0;i<playedSongs.length;i++)
		{
			if(object.Equals(playedSongs[i], songLine))
				found=true;
		}
		return found;
	}

	public IEnumerator GetNewSong() {
		string baseUrl="";
		string songListText="";
		string chosenSong="";
		string[] songParts;
		// Clearing song makes PlaySongs wait until this download has picked a new song.
		song = "";
		duration = 0;
		WWW listRequest = new WWW("http://media.example/audio/macjongurl.txt");
		yield return listRequest;
		if (listRequest.error == null)
			baseUrl = listRequest.data.Trim();	
		WWW songsRequest = new WWW("http://media.example/audio/macjongsongs.txt");
		yield return songsRequest;
		if (songsRequest.error == null)
			songListText = songsRequest.data;
		if (songListText != "") {
			string[] songLines=songListText.Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
			// Draws random lines until one is not in playedSongs; this terminates because the list
			// is cleared once every distinct line has been played.
			while(played(chosenSong=songLines[Random.Range(0,songLines.Length)]))
			{
			}
			playedSongs.Add(chosenSong);
			// Resetting when all distinct lines are used lets songs repeat only after the whole list
			// has played once.
			if (playedSongs.length == new System.Collections.Generic.HashSet<string>(songLines).Count)
				playedSongs.Clear();
			// Each line reads "name,artist,seconds". For example, "A Song,Artist,180" gives file
			// name "ASong" and a duration of 180.
			songParts = chosenSong.Split(',');
			string fileName= songParts[0].Replace(" ","");
			song = songParts[0];
			tempsong = "Playing \n"+songParts[0];
			tempartist = "By \n"+songParts[1];
			duration = int.Parse(songParts[2]);			
			www = new WWW(baseUrl+fileName+".ogg");
			audio.clip = www.audioClip;
			audio.volume = GUISettingss.volumeBG;
			// PlaySongs waits for this status, so it is set only after the clip is assigned.
			status = "downloading";
		}
		else {
			songbanner.text= "";
			artistbanner.text = "";
			// Status never becomes "downloading" here, so PlaySongs keeps waiting.
			status = "failed";
		}
	}
	
	public IEnumerator PlaySongs() {
		StartCoroutine(GetNewSong());
		while(true)
		{
			while(song == "" || !audio.clip.isReadyToPlay || status != "downloading")
			{
				yield return null;
			}
			yield return new WaitForSeconds(3);
			audio.Play();
			songbanner.text = tempsong;
			artistbanner.text = tempartist;
			Invoke("ClearBanners",3);
			status = "playing";
			// The wait uses the duration from the list, not the clip's own length.
			yield return new WaitForSeconds(duration);
			StartCoroutine(GetNewSong());
			yield return null;
		}
	}
	public void ClearBanners() {
		songbanner.text = "";
		artistbanner.text = "";
	}
}
