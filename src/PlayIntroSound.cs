/*
 * Two Unity behaviours share game settings and licence state through static fields. The settings
 * panel draws difficulty, volume, table and tile-set controls on every GUI pass and writes each
 * choice straight back into its statics. The intro behaviour plays a video with audio, loads saved
 * settings into those same statics, checks a stored email and key code against generated passwords
 * (and a server where needed), then fetches the published version strings. Both behaviours compare
 * the published version with the running one to offer a platform-specific download. The intro
 * moves to the "Game" scene once video, audio and checks are done, or after 15 seconds regardless.
 */
using System;

[Serializable]
public class GUISettingss : UnityEngine.MonoBehaviour {
	/// <summary>
	/// Array order defines the selectionLevel index: 0 is Normal, 1 Difficult, 2 Insane; SetsNames
	/// works the same way for selectionSet.
	/// </summary>
	private string[] GameLevel = new string[] { @"Normal", @"Difficult", @"Insane" };
	private string[] SetsNames = new string[] { @"Shanghai", @"Phoenix", @"Aquarella", @"Emperor", @"Dragon" };
	/// <summary>
	/// These are static so other behaviours can read them and so PlayIntroSound can overwrite them
	/// from saved prefs; the defaults match the fallbacks it passes to the PlayerPrefsx getters.
	/// </summary>
	public static float volumeFX = 1F;
	public static float volumeBG = 0.5F;
	public static bool showAnimation = true;
	public static bool showTable = true;
	public static int selectionLevel = 0;
	public static int selectionSet = 0;
	/// <summary>
	/// Immediate-mode GUI: each control call draws the control and returns its current value, so
	/// assigning the result back to the static is what keeps the user's change; without it the
	/// control would show the old value again next frame. Positions are offsets from screen centre,
	/// e.g. on an 800x600 screen the difficulty grid starts at x 800/2-200 = 200, y 600/2-70 = 230.
	/// </summary>
	public void OnGUI() {
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 200, UnityEngine.Screen.height / 2 - 100, 150, 20), @"Game Difficulty");
		// One column, so the 75 px height is split over three entries at 25 px each; the tile-set
		// grid below gives five entries 125 px, also 25 each.
		selectionLevel = UnityEngine.GUI.SelectionGrid(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 200, UnityEngine.Screen.height / 2 - 70, 100, 75), selectionLevel, GameLevel, 1);
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 - 100, 150, 20), @"Sounds Volume");
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 - 85, 150, 20), @"_________________________");
		volumeFX = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 - 75, 150, 15), volumeFX, 0F, 1F);
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 - 50, 150, 20), @"Music Volume");
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 - 35, 150, 20), @"_________________________");
		volumeBG = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 - 25, 150, 15), volumeBG, 0F, 1F);
		showTable = UnityEngine.GUI.Toggle(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height / 2 + 10, 170, 20), showTable, @"Show Table");
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 100, UnityEngine.Screen.height / 2 - 100, 150, 20), @"Tiles Set");
		selectionSet = UnityEngine.GUI.SelectionGrid(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 100, UnityEngine.Screen.height / 2 - 70, 100, 125), selectionSet, SetsNames, 1);
		// Both versions are strings, so object.Equals compares their text. publishedversion starts
		// equal to gameversion (both null before the intro runs, then the same literal), so the
		// banner appears only after a differing version file has been downloaded.
		if (!object.Equals(PlayIntroSound.publishedversion, PlayIntroSound.gameversion)) {
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 100, UnityEngine.Screen.height - 80, 350, 50), @"There is a new game version " + PlayIntroSound.publishedversion);
			System.String downloadSuffix = @"";
			// The Updater label and download apply only to the standalone macOS player when the
			// running version equals the previous-version string.
			if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer) && object.Equals(PlayIntroSound.gameversion, PlayIntroSound.previousversion)) {
				downloadSuffix = @" Updater";
			}
			// The button returns true only on the frame it is clicked; the platform tests exclude
			// one another, and on any other platform the click opens nothing.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height - 50, 150, 20), @"Download" + downloadSuffix)) {
				if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer) {
					UnityEngine.Application.OpenURL(@"http://www.studio-downloads.example/MacJong/downloads/Widget/MacJong.wdgt.zip");
				}
				if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer) && object.Equals(PlayIntroSound.gameversion, PlayIntroSound.previousversion)) {
					UnityEngine.Application.OpenURL(@"http://www.studio-downloads.example/MacJong/downloads/MacOSX/MacJong_Updater.zip");
				}
				if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer) && !object.Equals(PlayIntroSound.gameversion, PlayIntroSound.previousversion)) {
					UnityEngine.Application.OpenURL(@"http://www.studio-downloads.example/MacJong/downloads/MacOSX/MacJong.zip");
				}
				if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer) {
					UnityEngine.Application.OpenURL(@"http://www.studio-downloads.example/MacJong/downloads/Windows/MacJong.zip");
				}
			}
		}
	}
	public void Main() {
	}
}
[Serializable]
public class PlayIntroSound : UnityEngine.MonoBehaviour {
	public UnityEngine.GUIStyle CustomText;
	public System.String messageString = @"";
	/// <summary>
	/// Holds the server reply, or "Error" when the request failed; the licence outcome is decided
	/// by comparing it with fixed strings and the local MAC address.
	/// </summary>
	public System.Object theresult;
	public System.Object theemail;
	public static System.Object thecode;
	public UnityEngine.MovieTexture MyVideoTexture;
	public static System.Object gameversion;
	public static System.Object publishedversion;
	public static System.Object previousversion;
	/// <summary>
	/// Gate for leaving the intro in Update; true only once InitializeGame has run to its end.
	/// </summary>
	public System.Boolean allchecks;
	public void Start() {
		// Cleared before the coroutine starts so Update cannot load the game scene while checks
		// are still pending.
		allchecks = false;
		StartCoroutine_Auto(InitializeGame());
	}
	public System.Collections.IEnumerator InitializeGame() {
		// Guarded so a video that is already running is not restarted.
		if (!MyVideoTexture.isPlaying) {
			MyVideoTexture.Play();
			audio.Play();
		}
		GUIAbout.coincharged = false;
		gameversion = @"2.0.0.0";
		GUIAbout.gameversion = gameversion;
		// Set equal to gameversion so no update banner shows unless the downloaded version file
		// says otherwise.
		publishedversion = @"2.0.0.0";
		theemail = @"";
		thecode = @"";
		// Yields one frame per pass until PlayerPrefsx reports loaded; reading earlier would only
		// return the fallback values.
		while (!PlayerPrefsx.loaded) {
			yield return null;
		}
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer) {
			yield return new UnityEngine.WaitForSeconds(1F);
			UnityEngine.Application.ExternalCall(@"widget.setPreferenceForKey", gameversion, @"Version");
			yield return new UnityEngine.WaitForSeconds(1F);
		}
		GUISettingss.volumeFX = PlayerPrefsx.GetFloat(@"VolumeFX", 1F);
		GUISettingss.volumeBG = PlayerPrefsx.GetFloat(@"VolumeBG", 0.5F);
		GUISettingss.showTable = PlayerPrefsx.GetBool(@"ShowTable", true);
		GUISettingss.selectionLevel = PlayerPrefsx.GetInt(@"Level", 0);
		GUISettingss.selectionSet = PlayerPrefsx.GetInt(@"TileSet", 0);
		// In the dashboard widget, email and key code come back asynchronously through SendMessage
		// to _EmailCallback and _KeyCodeCallback; the one-second wait below gives them time, and
		// if they have not arrived theemail stays empty.
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer) {
			UnityEngine.Application.ExternalEval(@"document.getElementById('UnityEmbed').SendMessage( 'IntroLogo', '_EmailCallback', widget.preferenceForKey('Email'));");
			UnityEngine.Application.ExternalEval(@"document.getElementById('UnityEmbed').SendMessage( 'IntroLogo', '_KeyCodeCallback', widget.preferenceForKey('KeyCode'));");
		}
		else {
			theemail = PlayerPrefsx.GetString(@"Email", @"");
			thecode = PlayerPrefsx.GetString(@"KeyCode", @"");
		}
		yield return new UnityEngine.WaitForSeconds(1F);
		// Emails of six characters or fewer count as absent and lead to unlocked = false at the
		// final else.
		if (((System.String) theemail).Length > 6) {
			GUIAbout.koins = 0;
			// The key code is first tested against the coin-based password; only if it fails is it
			// tested against the full-licence password further down.
			System.String ExpectedCode = GUIAbout.generatePassword(theemail, @"PayPerPlay");
			if (object.Equals(ExpectedCode, thecode)) {
				System.String[] ResponseParts;
				System.Int32 CoinCount = 0;
				UnityEngine.WWWForm RegistrationForm = new UnityEngine.WWWForm();
				RegistrationForm.AddField(@"id", @"null");
				RegistrationForm.AddField(@"Key", (System.String) thecode);
				UnityEngine.WWW Request = new UnityEngine.WWW(GUIAbout.thepaddress, RegistrationForm);
				// Yielding a WWW suspends the coroutine until the request completes.
				yield return Request;
				if (Request.error != null) {
					theresult = @"Error";
				}
				else {
					theresult = Request.data;
					// Parsing example: a reply "x<br>AA:BB<br>7" becomes "x>AA:BB>7" after the
					// Replace, splits into ["x","AA:BB","7"], and gives theresult "AA:BB" and
					// CoinCount 7.
					if (theresult != null && !object.Equals(theresult, @"")) {
						theresult = ((System.String) theresult).Replace(@"<br", @"");
						ResponseParts = ((System.String) theresult).Split('>');
						theresult = ResponseParts[1];
						CoinCount = UnityScript.Lang.UnityBuiltins.parseInt(ResponseParts[2]);
					}
				}
				// A single retry happens only when the first reply left theresult null. The new
				// request starts before the two-second wait, so the wait overlaps the download.
				if (theresult == null) {
					Request = new UnityEngine.WWW(GUIAbout.thepaddress, RegistrationForm);
					yield return new UnityEngine.WaitForSeconds(2F);
					yield return Request;
					if (Request.error != null) {
						theresult = @"Error";
					}
					else {
						theresult = Request.data;
						if (theresult != null && !object.Equals(theresult, @"")) {
							theresult = ((System.String) theresult).Replace(@"<br", @"");
							ResponseParts = ((System.String) theresult).Split('>');
							theresult = ResponseParts[1];
							CoinCount = UnityScript.Lang.UnityBuiltins.parseInt(ResponseParts[2]);
						}
					}
				}
				// Outcome mapping: an empty reply means unregistered; "Error" means no network. A
				// reply equal to this machine's MAC grants the coin count. "Unassigned" leaves the
				// message empty and koins at 0. Any other reply means another computer holds the
				// licence. This branch never sets GUIAbout.unlocked.
				if (object.Equals(theresult, @"")) {
					messageString = @"This license is not registered \nas a previous purchase.";
				}
				if (object.Equals(theresult, @"Error")) {
					messageString = @"Please connect your computer to the \nInternet to validate your game coins.";
				}
				System.String MacAddress = GUIAbout.getMacAddress();
				if (object.Equals(theresult, MacAddress)) {
					GUIAbout.koins = CoinCount;
					if (CoinCount < 1) {
						messageString = @"Your game coins are finished. Please visit \nwww.studio-downloads.example to purchase some more.";
						GUIAbout.koins = 0;
					}
				}
				if (theresult != null && !object.Equals(theresult, @"Error") && !object.Equals(theresult, MacAddress) && !object.Equals(theresult, @"") && !object.Equals(theresult, @"Unassigned")) {
					print(theresult);
					messageString = @"There is another computer \nregistered with this license.";
				}
			}
			else {
				ExpectedCode = GUIAbout.generatePassword(theemail, @"MacJong");
				if (!object.Equals(ExpectedCode, thecode)) {
					GUIAbout.unlocked = false;
					messageString = @"Email or KeyCode is not correct.";
				}
				else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer) {
					GUIAbout.unlocked = true;
				}
				else {
					UnityEngine.WWWForm ValidationForm = new UnityEngine.WWWForm();
					ValidationForm.AddField(@"id", @"null");
					ValidationForm.AddField(@"Game", @"MacJong");
					ValidationForm.AddField(@"Key", (System.String) thecode);
					UnityEngine.WWW Request = new UnityEngine.WWW(GUIAbout.themaddress, ValidationForm);
					yield return Request;
					if (Request.error != null) {
						theresult = @"Error";
					}
					else {
						theresult = Request.data;
					}
					// Same single retry as the coin path, but the raw reply is compared without
					// the parsing step.
					if (theresult == null) {
						Request = new UnityEngine.WWW(GUIAbout.themaddress, ValidationForm);
						yield return new UnityEngine.WaitForSeconds(2F);
						yield return Request;
						if (Request.error != null) {
							theresult = @"Error";
						}
						else {
							theresult = Request.data;
						}
					}
					if (object.Equals(theresult, @"")) {
						messageString = @"This license is not registered \nas a previous purchase.";
						GUIAbout.unlocked = false;
					}
					// A failed request unlocks, so a locally matching key still works offline.
					if (object.Equals(theresult, @"Error")) {
						GUIAbout.unlocked = true;
					}
					System.String LocalMacAddress = GUIAbout.getMacAddress();
					if (object.Equals(theresult, LocalMacAddress)) {
						GUIAbout.unlocked = true;
					}
					// "Unassigned" matches none of these tests and leaves GUIAbout.unlocked
					// unchanged.
					if (theresult != null && !object.Equals(theresult, @"Error") && !object.Equals(theresult, LocalMacAddress) && !object.Equals(theresult, @"") && !object.Equals(theresult, @"Unassigned")) {
						print(theresult);
						messageString = @"There is another computer \nregistered with this license.";
						GUIAbout.unlocked = false;
					}
				}
			}
		}
		else {
			GUIAbout.unlocked = false;
		}
		// The version check runs on every licence path; if it fails, publishedversion keeps the
		// running version and no banner appears.
		UnityEngine.WWW VersionRequest = new UnityEngine.WWW(@"http://www.studio-downloads.example/MacJong/downloads/version.txt");
		yield return VersionRequest;
		if (VersionRequest.error == null) {
			publishedversion = VersionRequest.data;
		}
		// previousversion is fetched only on standalone macOS; elsewhere it stays null, which the
		// Updater test there never consults.
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer) {
			VersionRequest = new UnityEngine.WWW(@"http://www.studio-downloads.example/MacJong/downloads/preversion.txt");
			yield return VersionRequest;
			if (VersionRequest.error == null) {
				previousversion = VersionRequest.data;
			}
		}
		// Set last, so the scene change in Update waits for every network step above.
		allchecks = true;
	}
	/// <summary>
	/// Invoked by name through the page script's SendMessage; the method name must match the string
	/// used there.
	/// </summary>
	public void _EmailCallback(System.String pref_string) {
		theemail = (System.Object) pref_string;
	}
	public void _KeyCodeCallback(System.String pref_string) {
		thecode = (System.Object) pref_string;
	}
	public void Update() {
		// Normal exit: the video and its audio have both stopped and the checks are finished.
		if ((!MyVideoTexture.isPlaying) && ((!audio.isPlaying) && allchecks)) {
			UnityEngine.Application.LoadLevel((System.String) @"Game");
		}
		// Timeout exit once 15 seconds of game time have passed. It recomputes unlocked from the
		// full-licence password alone, with no server, overriding the coroutine's result; a key
		// that only matches the coin-based password leaves unlocked false here.
		if (UnityEngine.Time.time > ((System.Int32)15)) {
			GUIAbout.unlocked = (System.Boolean) false;
			System.String thepassword = (System.String)GUIAbout.generatePassword((System.Object) theemail, (System.String) @"MacJong");
			if (object.Equals(thepassword, thecode)) {
				GUIAbout.unlocked = (System.Boolean) true;
			}
			UnityEngine.Application.LoadLevel((System.String) @"Game");
		}
	}
	public void OnGUI() {
		// Draws the video texture in a 600x400 box centred on screen, with the licence message
		// below it.
		UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 300, UnityEngine.Screen.height / 2 - 200, 600, 400), MyVideoTexture);
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 100, UnityEngine.Screen.height / 2 + 150, 350, 50), messageString);
		// Same update banner and download logic as the settings panel, reading this class's own
		// statics.
		if (!object.Equals(publishedversion, gameversion)) {
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 100, UnityEngine.Screen.height - 80, 350, 50), @"There is a new game version " + publishedversion);
			System.String downloadSuffix = @"";
			if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer) && object.Equals(gameversion, previousversion)) {
				downloadSuffix = @" Updater";
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 75, UnityEngine.Screen.height - 50, 150, 20), @"Download" + downloadSuffix)) {
				if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer) {
					UnityEngine.Application.OpenURL(@"http://www.studio-downloads.example/MacJong/downloads/Widget/MacJong.wdgt.zip");
				}
				if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer) && object.Equals(gameversion, previousversion)) {
					UnityEngine.Application.OpenURL(@"http://www.studio-downloads.example/MacJong/downloads/MacOSX/MacJong_Updater.zip");
				}
				if ((UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer) && !object.Equals(gameversion, previousversion)) {
					UnityEngine.Application.OpenURL(@"http://www.studio-downloads.example/MacJong/downloads/MacOSX/MacJong.zip");
				}
				if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer) {
					UnityEngine.Application.OpenURL(@"http://www.studio-downloads.example/MacJong/downloads/Windows/MacJong.zip");
				}
			}
		}
	}
	public void Main() {
	}
}
