/*
 * Draws one immediate-mode GUI button at the pixel rectangle given by pos and size; clicking it
 * loads the LevelSelect scene.
 */
using UnityEngine;

[System.Serializable]
public class StartGame : MonoBehaviour {
  
  public Vector2 pos = new Vector2(20, 40);
  public Vector2 size = new Vector2(60, 20);
  public GUIStyle customBarBG;
  public static int PlayerTotalTries = 1;
  private bool gamePaused;
  public static int PlayerTotalPoints;

  
 void  OnGUI (){

      if(GUI.Button(new Rect(pos.x,pos.y,size.x,size.y), "Start Game"))
        Application.LoadLevel("LevelSelect");
       
  }
  
  
}
