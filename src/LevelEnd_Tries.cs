/*
 * Shows the attempt count on this object's GUIText, then resets the shared counter to 1 for the
 * next level.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelEnd_Tries : MonoBehaviour
{
	public LevelEnd_Tries() {}

	public virtual void Start()
	{
		guiText.text = "Total Attempts : " + StartGame.PlayerTotalTries;
		StartGame.PlayerTotalTries = 1;
	}

	public new virtual void Main() {}
}
