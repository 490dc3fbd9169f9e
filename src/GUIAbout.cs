[System.Serializable]
public partial class GUIAbout : UnityEngine.MonoBehaviour
{
	
	/// <summary>
	/// Starts as the placeholder "Email". It is overwritten by the text field each GUI pass and
	/// later read as the address for key checks and saving.
	/// </summary>
	public string emailString;
	
	public string keycodeString;
	
	/// <summary>
	/// Status text drawn under the form or the logo. Validation, the network coroutines and
	/// _PasteEmailCallback all write it.
	/// </summary>
	public string messageString;
	
	public UnityEngine.GUIStyle CustomTextBox;
	
	public UnityEngine.GUIStyle CustomText;
	
	public UnityEngine.GUIStyle TitleText;
	
	public static string AsciiChars;
	
	public static string themaddress;
	
	public static string thepaddress;
	
	public static string thesaddress;
	
	public UnityEngine.MovieTexture VideoLogo;
	
	/// <summary>
	/// Boxed bool read through ToBool. The widget path and the full-game path set it true. The
	/// pay-per-play path sets it false and relies on koins instead.
	/// </summary>
	public static object unlocked;
	
	public static object theplatform;
	
	public static object themacaddress;
	
	/// <summary>
	/// Coin balance from the pay-per-play server reply. Any value above zero shows the unlocked
	/// view with a coin label, even when unlocked is false.
	/// </summary>
	public static int koins;
	
	public static object coincharged;
	
	public static object gameversion;
	
	public object theabouttext;
	
	public object textposition;
	
	/// <summary>
	/// Raw or parsed server reply. checkRegister compares it against null, the empty string,
	/// "Unassigned", "Error" and the machine address to choose a message.
	/// </summary>
	public object theresult;
	
	/// <summary>
	/// Set by the r key on the dashboard widget. Once true, the widget shows the registration form
	/// instead of the preview screen.
	/// </summary>
	public bool RegisterWidget;
	
	public static object errorstring;
	
	public GUIAbout()
	{
		emailString = "Email";
		keycodeString = "Key Code";
		messageString = string.Empty;
		RegisterWidget = false;
	}
	
	static GUIAbout()
	{
		AsciiChars = "                                 ! #$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[ ]^_`abcdefghijklmnopqrstuvwxyz{|}~ ";
		themaddress = "http://www.games.example/register/SQLCheck.php";
		thepaddress = "http://www.games.example/register/PPPCheck.php";
		thesaddress = "http://www.games.example/register/PPPSubs.php";
	}
	
	/// <summary>
	/// Coroutine that yields one frame at a time until PlayerPrefsx reports loaded. Nothing else
	/// happens here after the wait.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		while (!PlayerPrefsx.loaded) {
			yield return null;
		}
	}
	
	/// <summary>
	/// Puts the passed string into the status label. emailString itself is left unchanged.
	/// </summary>
	public virtual void _PasteEmailCallback(string pref_string)
	{
		messageString = pref_string;
	}
	
	/// <summary>
	/// Redrawn on every GUI event. It picks one of three screens (unlocked, widget preview or
	/// registration form), then always draws the title, the version, the about text and the five
	/// link buttons.
	/// </summary>
	public virtual void OnGUI()
	{
		if (UnityEngine.Input.GetKeyDown("r")) {
			if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer) {
				RegisterWidget = true;
			}
		}
		// Either a true unlocked flag or a positive coin count is enough to show the thank-you
		// screen with the looping video logo.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(unlocked) || koins > 0) {
			UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 256, UnityEngine.Screen.height / 2 - 190, 512, 512), this.VideoLogo);
			this.VideoLogo.loop = true;
			this.VideoLogo.Play();
			textposition = 0;
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 155, UnityEngine.Screen.height / 2 - 0, 350, 50), this.messageString);
			if (koins > 0) {
				UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 40, UnityEngine.Screen.height / 2 - 250, 350, 50), koins + " game coins");
			}
			theabouttext = "Thank you for supporting our developing efforts.\n\nWrite any comments to info@games.example.\n\n\nFind more games and information at www.games.example.\n\n\nRead the Software License Agreement.\n\n\nKnow how to get product support.\n\n\nCheck what's new in this version.";
		} else if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer && !RegisterWidget) {
			UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 256, UnityEngine.Screen.height / 2 - 190, 512, 512), this.VideoLogo);
			this.VideoLogo.loop = true;
			this.VideoLogo.Play();
			textposition = 10;
			theabouttext = "If you enjoy this widget preview, we recommend to download the full game application with more features to explore.\n\nWrite any comments to info@games.example.\n\n\nFind more games and information at www.games.example.\n\n\nRead the Software License Agreement.\n\n\nKnow how to get product support.\n\n\nCheck what's new in this version.";
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 90, UnityEngine.Screen.height / 2 + 40, 70, 20), "Download")) {
				UnityEngine.Application.OpenURL("http://www.games.example/MacJong/downloads/MacOSX/MacJong.zip");
			}
		} else {
			// Registration form: each label sits 20 pixels above its 300-pixel field, all aligned
			// 155 pixels left of centre.
			UnityEngine.GUI.Label(new UnityEngine.Rect((float)checked(UnityEngine.Screen.width / 2 - 155), (float)checked(UnityEngine.Screen.height / 2 - 150), (float)100, (float)20), (string) "Email", this.CustomText);
			this.emailString = UnityEngine.GUI.TextField(new UnityEngine.Rect((float)checked(UnityEngine.Screen.width / 2 - 155), (float)checked(UnityEngine.Screen.height / 2 - 130), (float)300, (float)20), this.emailString, this.CustomTextBox);
			UnityEngine.GUI.Label(new UnityEngine.Rect((float)checked(UnityEngine.Screen.width / 2 - 155), (float)checked(UnityEngine.Screen.height / 2 - 80), (float)100, (float)20), (string) "Key Code", this.CustomText);
			this.keycodeString = UnityEngine.GUI.TextField(new UnityEngine.Rect((float)checked(UnityEngine.Screen.width / 2 - 155), (float)checked(UnityEngine.Screen.height / 2 - 60), (float)300, (float)20), this.keycodeString, this.CustomTextBox);
			UnityEngine.GUI.Label(new UnityEngine.Rect((float)checked(UnityEngine.Screen.width / 2 - 155), (float)checked(UnityEngine.Screen.height / 2 - 20), (float)350, (float)50), this.messageString as string);
			// Only an empty key field hides the Unlock button. The placeholder text alone still
			// shows it.
			if (keycodeString != string.Empty) {
				if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)checked(UnityEngine.Screen.width / 2 + 90), (float)checked(UnityEngine.Screen.height / 2 - 10), (float)70, (float)20), "Unlock")) {
					// Length check only. For example, a 5-character email or a 29-character key is
					// rejected here before any key is generated.
					if (UnityScript.Lang.Extensions.get_length(emailString) < 6 || UnityScript.Lang.Extensions.get_length(keycodeString) < 30) {
						messageString = "Please fill in each field with a valid \nemail address and key code.";
					} else {
						// Platforms not listed here leave theplatform unchanged, so a later branch
						// may see null or a value from an earlier click.
						if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor) {
							theplatform = "Mac OS X - Editor";
						}
						if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXWebPlayer) {
							theplatform = "Mac OS X - Web";
						}
						if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer) {
							theplatform = "Mac OS X";
						}
						if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer) {
							theplatform = "Mac OS X - Widget";
						}
						if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer) {
							theplatform = "Windows";
						}
						if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsWebPlayer) {
							theplatform = "Windows - Web";
						}
						// The key is accepted locally if it equals either value derived from the
						// email with the two different second arguments. The server check below
						// then decides which path applies.
						string fullgametest = generatePassword(emailString, "MacJong");
						string ppptest = generatePassword(emailString, "PayPerPlay");
						if (fullgametest != keycodeString && ppptest != keycodeString) {
							messageString = "Invalid Email or Key Code. \nPlease check and try again.";
							unlocked = (object)false;
						} else {
							// The widget stores the credentials through the host page's widget
							// preference call and unlocks at once, with no server round trip.
							if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theplatform, (object)"Mac OS X - Widget")) {
								unlocked = (object)true;
								UnityEngine.Application.ExternalCall("widget.setPreferenceForKey", new object[] { emailString, (object) "Email" });
								UnityEngine.Application.ExternalCall("widget.setPreferenceForKey", new object[] { keycodeString, (object) "KeyCode" });
							} else {
								// The hardware address must be read before checkRegister starts,
								// because the registration coroutines send it and compare the
								// reply against it.
								themacaddress = getMacAddress();
								StartCoroutine_Auto(checkRegister());
							}
						}
					}
				}
			}
			// Registration-form screen: its about text starts 20 pixels higher to leave room for
			// the form above it.
			textposition = (object)20;
			theabouttext = "If you enjoy this game and want to unlock the unlimited version, please support our efforts by purchasing your license.\n\nWrite any comments to info@games.example.\n\n\nFind more games and information at www.games.example.\n\n\nRead the Software License Agreement.\n\n\nKnow how to get product support.\n\n\nCheck what's new in this version.";
			if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)checked(UnityEngine.Screen.width / 2 + 90), (float)checked(UnityEngine.Screen.height / 2 + 40), (float)70, (float)20), "Buy Now")) {
				UnityEngine.Application.OpenURL("http://www.games.example/MacJong/index.html");
			}
		}
		// The widget gets a separate, wider title while it is still in preview mode.
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXDashboardPlayer && !RegisterWidget) {
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 80, UnityEngine.Screen.height / 2 - 200, 250, 40), "MacJong Preview", this.TitleText);
		} else {
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 40, UnityEngine.Screen.height / 2 - 210, 200, 40), "MacJong", this.TitleText);
		}
		// Dynamic invoke, because gameversion is an object. The result is "Version " followed by
		// its value.
		UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] { new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 45, UnityEngine.Screen.height / 2 - 180, 200, 40), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", "Version ", gameversion), this.CustomText }, typeof(UnityEngine.MonoBehaviour));
		// The y position is the screen centre plus 40 minus textposition, unboxed to float. For
		// example, a height of 600 and a textposition of 20 give 300 + 40 − 20 = 320.
		UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityEngine.GUI), "Label", new object[] { new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 155, Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityEngine.Screen.height / 2 + 40, textposition)), 240, 240), this.theabouttext, this.CustomText }, typeof(UnityEngine.MonoBehaviour));
		// The link buttons form a column 90 pixels right of centre, 40 pixels apart, starting 80
		// pixels below centre.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 90, UnityEngine.Screen.height / 2 + 80, 70, 20), "Email")) {
			UnityEngine.Application.OpenURL("mailto:info@games.example");
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 90, UnityEngine.Screen.height / 2 + 120, 70, 20), "Website")) {
			UnityEngine.Application.OpenURL("http://www.games.example/");
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 90, UnityEngine.Screen.height / 2 + 160, 70, 20), "SLA")) {
			UnityEngine.Application.OpenURL("http://www.games.example/License/License.html");
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 90, UnityEngine.Screen.height / 2 + 200, 70, 20), "Support")) {
			UnityEngine.Application.OpenURL("http://www.games.example/Support/index.html");
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 90, UnityEngine.Screen.height / 2 + 240, 70, 20), "Blog")) {
			UnityEngine.Application.OpenURL("http://www.games.example/Blog/index.html");
		}
	}
	
	/// <summary>
	/// Posts the game name, platform, key and hardware address to record a full-game registration.
	/// It yields until the request finishes, then stores either "Error" or the raw reply in
	/// theresult.
	/// </summary>
	public virtual System.Collections.IEnumerator gameRegistration()
	{
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("id", "null");
		form.AddField("Game", "MacJong");
		// theplatform and themacaddress are objects, so AddField is reached by dynamic invoke.
		UnityScript.Lang.UnityRuntimeServices.Invoke(form, "AddField", new object[] { "OS", GUIAbout.theplatform }, typeof(UnityEngine.MonoBehaviour));
		form.AddField("Key", keycodeString);
		UnityScript.Lang.UnityRuntimeServices.Invoke(form, "AddField", new object[] { "MAC", GUIAbout.themacaddress }, typeof(UnityEngine.MonoBehaviour));
		UnityEngine.WWW request = new UnityEngine.WWW("http://www.games.example/register/SQLMod.php", form);
		yield return request;
		if (request.error != null) {
			messageString = "You need to be connected to \nthe Internet to register your Game.";
			theresult = "Error";
		} else {
			theresult = request.data;
		}
	}
	
	/// <summary>
	/// Same pattern as gameRegistration for a pay-per-play key, but without the Game field and
	/// posted to a different endpoint.
	/// </summary>
	public virtual System.Collections.IEnumerator PPPRegistration()
	{
		UnityEngine.WWWForm form = new UnityEngine.WWWForm();
		form.AddField("id", "null");
		UnityScript.Lang.UnityRuntimeServices.Invoke(form, "AddField", new object[] { "OS", GUIAbout.theplatform }, typeof(UnityEngine.MonoBehaviour));
		form.AddField("Key", keycodeString);
		UnityScript.Lang.UnityRuntimeServices.Invoke(form, "AddField", new object[] { "MAC", GUIAbout.themacaddress }, typeof(UnityEngine.MonoBehaviour));
		UnityEngine.WWW request = new UnityEngine.WWW("http://www.games.example/register/PPPMod.php", form);
		yield return request;
		if (request.error != null) {
			messageString = "You need to be connected to the Internet to finish the registration.";
			theresult = "Error";
		} else {
			theresult = request.data;
		}
	}
	
	/// <summary>
	/// Looks up the key on the server and decides the outcome. A key matching the pay-per-play
	/// value takes the first branch, which parses a status and a coin count. Any other key takes
	/// the second branch, which compares the raw reply.
	/// </summary>
	public virtual System.Collections.IEnumerator checkRegister()
	{
		object splitResult = null;
		object coinsResult = null;
		string passwordCheck = GUIAbout.generatePassword(emailString, "PayPerPlay");
		if (passwordCheck == keycodeString) {
			// Clears the coin balance first, so a failed lookup never leaves an old balance
			// showing the unlocked screen.
			GUIAbout.koins = 0;
			UnityEngine.WWWForm form = new UnityEngine.WWWForm();
			form.AddField("id", "null");
			form.AddField("Key", keycodeString);
			UnityEngine.WWW request = new UnityEngine.WWW("http://www.games.example/register/PPPCheck.php", form);
			yield return request;
			if (request.error != null) {
				messageString = "You need to be connected to the Internet to register your license.";
				theresult = "Error";
			} else {
				theresult = request.data;
				// Parsing example: the reply "<br>Unassigned<br>12" becomes ">Unassigned>12" after
				// the replace, splits on '>' into "", "Unassigned" and "12", and so gives a status
				// of "Unassigned" and 12 coins.
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, string.Empty)) {
					theresult = UnityScript.Lang.UnityRuntimeServices.Invoke(theresult, "Replace", new object[] { (string) "<br", string.Empty }, typeof(UnityEngine.MonoBehaviour));
					splitResult = UnityScript.Lang.UnityRuntimeServices.Invoke(theresult, "Split", new object[] { ">"[0] }, typeof(UnityEngine.MonoBehaviour));
					theresult = Boo.Lang.Runtime.RuntimeServices.GetSlice(splitResult, string.Empty, new object[] { 1 });
					coinsResult = UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseInt", new object[] { Boo.Lang.Runtime.RuntimeServices.GetSlice(splitResult, string.Empty, new object[] { 2 }) }, typeof(UnityEngine.MonoBehaviour));
				}
			}
			// A null status after the first attempt triggers exactly one retry of the same form
			// after a two-second wait.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, null)) {
				yield return new UnityEngine.WaitForSeconds((float) 2);
				request = new UnityEngine.WWW("http://www.games.example/register/PPPCheck.php", form);
				yield return request;
				if (request.error != null) {
					messageString = "You need to be connected to the Internet to register your license.";
					theresult = "Error";
				} else {
					theresult = request.data;
					if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, string.Empty)) {
						theresult = UnityScript.Lang.UnityRuntimeServices.Invoke(theresult, "Replace", new object[] { (string) "<br", string.Empty }, typeof(UnityEngine.MonoBehaviour));
						splitResult = UnityScript.Lang.UnityRuntimeServices.Invoke(theresult, "Split", new object[] { ">"[0] }, typeof(UnityEngine.MonoBehaviour));
						theresult = Boo.Lang.Runtime.RuntimeServices.GetSlice(splitResult, string.Empty, new object[] { 1 });
						coinsResult = UnityScript.Lang.UnityRuntimeServices.Invoke(typeof(UnityScript.Lang.UnityBuiltins), "parseInt", new object[] { Boo.Lang.Runtime.RuntimeServices.GetSlice(splitResult, string.Empty, new object[] { 2 }) }, typeof(UnityEngine.MonoBehaviour));
					}
				}
			}
			// Still null after the retry: the user is asked to try again.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, null)) {
				UnityEngine.MonoBehaviour.print(theresult);
				messageString = "Please wait one second and try again.";
			}
			// An empty status means the server has no purchase for this key.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, string.Empty)) {
				messageString = "This license is not registered as a previous purchase.";
			}
			// "Unassigned" means the key is not yet bound to a machine. Registration starts, and
			// the credentials and coins are kept.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, "Unassigned")) {
				StartCoroutine_Auto(PPPRegistration());
				// When this line runs, the started coroutine is still waiting on its request, so
				// theresult still holds "Unassigned" here.
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, "Error")) {
					GUIAbout.unlocked = false;
					GUIAbout.koins = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(coinsResult);
					PlayerPrefsx.SetString("Email", emailString);
					PlayerPrefsx.SetString("KeyCode", keycodeString);
					// coinsResult is compared dynamically. For example, a parsed 0 is below 1,
					// which shows the empty-balance message and sets koins back to 0, so the
					// unlocked screen is not shown.
					if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", coinsResult, 1))) {
						messageString = "Your game coins are finished. Please visit www.games.example to purchase some more.";
						GUIAbout.koins = 0;
					}
				}
			}
			// A status equal to this machine's address means the key is already bound here, so the
			// coins are restored without registering again.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, GUIAbout.themacaddress)) {
				GUIAbout.unlocked = false;
				GUIAbout.koins = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(coinsResult);
				PlayerPrefsx.SetString("Email", emailString);
				PlayerPrefsx.SetString("KeyCode", keycodeString);
				if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_LessThan", coinsResult, 1))) {
					messageString = "Your game coins are finished. Please visit www.games.example to purchase some more.";
					GUIAbout.koins = 0;
				}
			}
			// Any status other than the five handled values means the key is bound to a different
			// address.
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, "Error") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, GUIAbout.themacaddress) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, string.Empty) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, "Unassigned")) {
				messageString = "There is another computer registered with this license.";
			}
		} else {
			// Full-game key path: the same retry and status rules as above, but the reply is
			// compared unparsed and success sets unlocked to true.
			UnityEngine.WWWForm form2 = new UnityEngine.WWWForm();
			form2.AddField("id", "null");
			form2.AddField("Game", "MacJong");
			form2.AddField("Key", keycodeString);
			UnityEngine.WWW request = new UnityEngine.WWW("http://www.games.example/register/SQLCheck.php", form2);
			yield return request;
			if (request.error != null) {
				messageString = "You need to be connected to the Internet to register your Game.";
				theresult = "Error";
			} else {
				theresult = request.data;
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, null)) {
				yield return new UnityEngine.WaitForSeconds((float) 2);
				request = new UnityEngine.WWW("http://www.games.example/register/SQLCheck.php", form2);
				yield return request;
				if (request.error != null) {
					messageString = "You need to be connected to the Internet to register your Game.";
					theresult = "Error";
				} else {
					theresult = request.data;
				}
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, null)) {
				UnityEngine.MonoBehaviour.print(theresult);
				messageString = "Please wait one second and try again.";
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, string.Empty)) {
				messageString = "This license is not registered as a previous purchase.";
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, "Unassigned")) {
				StartCoroutine_Auto(gameRegistration());
				if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, "Error")) {
					GUIAbout.unlocked = true;
					PlayerPrefsx.SetString("Email", emailString);
					PlayerPrefsx.SetString("KeyCode", keycodeString);
				}
			}
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, GUIAbout.themacaddress)) {
				GUIAbout.unlocked = true;
				PlayerPrefsx.SetString("Email", emailString);
				PlayerPrefsx.SetString("KeyCode", keycodeString);
			}
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, "Error") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, null) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, GUIAbout.themacaddress) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, string.Empty) && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(theresult, "Unassigned")) {
				messageString = "There is another computer registered with this license.";
			}
		}
	}
	
	/// <summary>
	/// Runs a network listing command and cuts a 17-character address right after a label: 36
	/// characters past "Physical Address" on Windows, or 6 past "ether" on the en0 interface
	/// elsewhere. If the label is missing, IndexOf returns −1 and the cut starts at 35 or 5.
	/// </summary>
	public static string getMacAddress()
	{
		string address = null;
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsWebPlayer) {
			address = Shell.shell("ipconfig", "/all");
			address = address.Substring(checked(address.IndexOf("Physical Address") + 36), 17);
		} else {
			address = Shell.shell("/sbin/ifconfig", "en0");
			address = address.Substring(checked(address.IndexOf("ether") + 6), 17);
		}
		return address;
	}
	
	public virtual void Main()
	{
	}
}
