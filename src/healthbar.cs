/*
 * Draws a bar as a full-size background box, then a foreground box clipped by an inner group.
 * HealthBarUpdate lowers barDisplay by one and reloads the current scene once it reaches zero or
 * below.
 */
using UnityEngine;

[System.Serializable]
public class HealthBar : MonoBehaviour
{
	public float barDisplay = 0;
	
	public Vector2 pos = new Vector2(20, 40);
	
	public Vector2 size = new Vector2(60, 20);
	
	public GUIStyle customBarBG = null;
	
	public GUIStyle customBarFG = null;
	
	public virtual void OnGUI() 
	{
		GUI.BeginGroup(new Rect(pos.x, pos.y, size.x, size.y));
		GUI.Box(new Rect(0, 0, size.x, size.y), string.Empty, customBarBG);
		// The clip width is size.x times barDisplay, so barDisplay works as a fill fraction; for
		// example, size.x 60 and barDisplay 0.5 show 30 pixels of foreground.
		GUI.BeginGroup(new Rect(0, 0, size.x * (barDisplay / 1), size.y));
		GUI.Box(new Rect(0, 0, size.x, size.y), string.Empty, customBarFG);
		GUI.EndGroup();
		GUI.EndGroup();
	}
	
	public virtual void HealthBarUpdate() 
	{
		barDisplay--;
		if (barDisplay <= 0)
		{
			Application.LoadLevel(Application.loadedLevel);
		}
	}
}
