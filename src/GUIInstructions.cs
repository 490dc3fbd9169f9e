/// <summary>
/// Draws the game's rules and controls as a single 400-by-400 label centred on screen, in the
/// CustomTextBox style. The text is reassigned on every GUI pass.
/// </summary>
[System.Serializable]
public class GUIInstructions : UnityEngine.MonoBehaviour
{
	
	public UnityEngine.Vector2 scrollViewVector;
	
	public UnityEngine.GUIStyle CustomTextBox;
	
	public object instructions;
	
	public GUIInstructions()
	{
		scrollViewVector = UnityEngine.Vector2.zero;
	}
	
	public virtual void OnGUI()
	{
		// Assigned inside OnGUI rather than once, so the label always shows this exact text
		// whatever was stored in the field before.
		instructions = "Mahjong solitaire is played by matching pairs of identical tiles and removing them from the board.\n\nOnly tiles that have an empty space at the left or right side can be selected. The game is finished when all pairs of tiles have been removed from the board, or when there are no selectable pairs remaining.\n\nUse your mouse to select tiles and also to rotate the camera arount the board while presing the right button or the spacebar. Alternatively you can use the arrow keys to rotate the camera. To zoom in and out you can use your mousewheel or the letters \"z\" and \"a\" on your keyboard.\n\nPress \"h\" to get a hint. And press Command-F to toggle between fullscreen and normal mode.";
		UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 200, UnityEngine.Screen.height / 2 - 170, 400, 400), this.instructions as string, this.CustomTextBox);
	}
	
	public virtual void Main()
	{
	}
}
