/// <summary>
/// Draws a row of four 80-pixel buttons centred at the top of the screen, each loading the scene
/// with the same name. On quit it saves the current settings values from GUISettingss into
/// PlayerPrefsx.
/// </summary>
[System.Serializable]
public class GUINavegation : UnityEngine.MonoBehaviour
{
	
	public GUINavegation()
	{
	}
	
	public virtual void OnGUI()
	{
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 160, 0, 80, 20), "Game")) {
			UnityEngine.Application.LoadLevel("Game");
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 80, 0, 80, 20), "Settings")) {
			UnityEngine.Application.LoadLevel("Settings");
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2, 0, 80, 20), "Instructions")) {
			UnityEngine.Application.LoadLevel("Instructions");
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 + 80, 0, 80, 20), "About")) {
			UnityEngine.Application.LoadLevel("About");
		}
	}
	
	/// <summary>
	/// Saves the two volumes, the table flag and the level and tile-set selections under fixed
	/// keys, so they can be read back by those key names.
	/// </summary>
	public virtual void OnApplicationQuit()
	{
		PlayerPrefsx.SetFloat("VolumeFX", GUISettingss.volumeFX);
		PlayerPrefsx.SetFloat("VolumeBG", GUISettingss.volumeBG);
		PlayerPrefsx.SetBool("ShowTable", GUISettingss.showTable);
		PlayerPrefsx.SetInt("Level", GUISettingss.selectionLevel);
		PlayerPrefsx.SetInt("TileSet", GUISettingss.selectionSet);
	}
	
	public virtual void Main()
	{
	}
}
