using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// A repeat button labelled R; a press only looks up Board.
/// </summary>
[Serializable]
public class Button_Right : MonoBehaviour
{
	public Vector2 pos;
	
	public Vector2 size;
	
	public GUIStyle customBarBG;
	
	private bool gamePaused;
	
	public Button_Right () //Constructor
	{
		pos = new Vector2(20, 40);
		size = new Vector2(60, 20);
	}
	
	public virtual void OnGUI () 
	{
		if (GUI.RepeatButton(new Rect(pos.x, pos.y, size.x, size.y), "R")) {
			GameObject board = GameObject.Find("Board");
		}
	}
}
