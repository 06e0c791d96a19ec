using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// A repeat button whose press does nothing beyond looking up Board.
/// </summary>
[Serializable]
public class Button_Jump : MonoBehaviour
{
	public Vector2 pos;
	
	public Vector2 size;
	
	public GUIStyle customBarBG;
	
	public Button_Jump () //Constructor
	{
		pos = new Vector2(20, 40);
		size = new Vector2(60, 20);
	}
	
	public virtual void OnGUI () 
	{
		if (GUI.RepeatButton(new Rect(pos.x, pos.y, size.x, size.y), "Jump")) {
			GameObject board = GameObject.Find("Board");
		}
	}
}
