/// <summary>
/// Shows a running frame rate in the attached GUIText. Update adds up each frame's rate for
/// updateInterval seconds, then writes the average with two decimals and resets its sums. Start
/// turns the component off when there is no GUIText.
/// </summary>
[System.Serializable]
public class Frame_Counter : UnityEngine.MonoBehaviour
{
	
	public float updateInterval;
	
	private float accum;
	
	private int frames;
	
	private float timeleft;
	
	public Frame_Counter()
	{
		updateInterval = 0.5f;
		accum = 0f;
		frames = 0;
	}
	
	public virtual void Start()
	{
		if (!guiText) {
			UnityEngine.MonoBehaviour.print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	
	public virtual void Update()
	{
		timeleft -= UnityEngine.Time.deltaTime;
		accum += UnityEngine.Time.timeScale / UnityEngine.Time.deltaTime;
		frames = checked(frames + 1);
		if (!(timeleft <= 0f)) {
			return;
		}
		guiText.text = (accum / frames).ToString("f2");
		timeleft = updateInterval;
		accum = 0f;
		frames = 0;
	}
	
	public virtual void Main()
	{
	}
}
