/*
 * Draws an immediate-mode GUI button every frame at pos and size, in screen pixels, and loads the
 * LevelSelect scene when it is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelEnd_Submit : MonoBehaviour
{
	public Vector2 pos;

	public Vector2 size;

	public GUIStyle customBarBG;

	private bool gamePaused;

	public LevelEnd_Submit()
	{
		pos = new Vector2(20, 40);
		size = new Vector2(60, 20);
	}

	public virtual void OnGUI()
	{
		if (GUI.Button(new Rect(pos.x, pos.y, size.x, size.y), "Submit Score"))
		{
			Application.LoadLevel("LevelSelect");
		}
	}

	public new virtual void Main() {}
}
