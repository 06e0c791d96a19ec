using UnityEngine;

[System.Serializable]
public class LevelEnd_PlayAgain : MonoBehaviour
{	
	public Vector2 pos = new Vector2(20,40);
	public Vector2 size = new Vector2(60,20);
	public GUIStyle customBarBG = null;
	private bool gamePaused = false;
	
	public virtual void OnGUI()
	{
		// Reloads the level whose name is stored in LevelLoadDoor.currentLevel, so that name must
		// match a scene in the build.
		if (GUI.Button (new Rect (pos.x,pos.y,size.x,size.y), "Try Again"))
			Application.LoadLevel(LevelLoadDoor.currentLevel);
	}
}
