/*
 * On Start, adds the level's points once to the running total in StartGame and shows the new total
 * on this object's GUIText.
 */
using System;
using UnityEngine;

[Serializable]
public class cc : MonoBehaviour
{
	public cc() {}

	public virtual void Start()
	{
		StartGame.PlayerTotalPoints = StartGame.PlayerTotalPoints + PlayerControl.CurrentLevelPoints;
		guiText.text = "Total Score : " + StartGame.PlayerTotalPoints;
	}

	public new virtual void Main() {}
}
