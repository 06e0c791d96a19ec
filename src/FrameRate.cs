/*
 * Shows the average frame rate on a TextMesh every updateInterval seconds; Awake hides the object
 * when GamePrefs.FPS_Prefs is false.
 */
using UnityEngine;

[System.Serializable]
public class FrameRate : MonoBehaviour {

	public TextMesh Display;
	public float updateInterval = 0.5f;
	private float accum;
	private int frames;
	private float timeleft;

	public void Awake ()
	{
		gameObject.active = GamePrefs.FPS_Prefs;
	}

	public void Start ()
	{	timeleft = updateInterval;
	}

	public void Update ()
	{
		timeleft -= Time.deltaTime;
		// Adds each frame's rate scaled by timeScale; the display shows the mean over the
		// interval.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		
		if (timeleft <= 0)
		{
			Display.text = "" + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}
}
