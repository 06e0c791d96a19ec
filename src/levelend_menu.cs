/*
 * Draws one labelled button at pos and size with customBarBG; a click loads the scene named in
 * levelToLoad.
 */
using UnityEngine;

[System.Serializable]
public class LevelEnd_Menu : MonoBehaviour
{
	public Vector2 pos = new Vector2(20, 40);
	
	public Vector2 size = new Vector2(60, 20);
	
	public string buttonName;
	
	public string levelToLoad;
	
	public GUIStyle customBarBG = null;
	
	public virtual void OnGUI() 
	{
		if (GUI.Button(new Rect(pos.x, pos.y, size.x, size.y), buttonName, customBarBG))
		{
			Application.LoadLevel(levelToLoad);
		}
	}
}
