/*
 * Draws a "Map" button at pos with size on every GUI pass, and clicking it loads the LevelSelect
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class LevelEnd_Next : MonoBehaviour
{	
	public Vector2 pos = new Vector2(20,40);
	public Vector2 size = new Vector2(60,20);
	public GUIStyle customBarBG = null;
	private bool gamePaused = false;
	
	public virtual void OnGUI()
	{
		if (GUI.Button (new Rect (pos.x,pos.y,size.x,size.y), "Map"))
			Application.LoadLevel("LevelSelect");
	}
}
