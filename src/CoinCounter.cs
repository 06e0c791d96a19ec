using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Shows TotalCoins, with a squash animation whenever the number changes.
/// </summary>
[Serializable]
public class CoinCounter : MonoBehaviour
{
	public TextMesh Display;
	
	private int count;
	
	public CoinCounter () //Constructor
	{
	}
	
	public virtual void Update () //Update is called every frame, if the MonoBehaviour is enabled
	{
		// Compares what is on screen with the total to see if it has changed since the last frame.
		count = UnityBuiltins.parseInt(Display.text);
		if (count != PlayerControl.TotalCoins) {
			animation.Play("SquashHit_Unit1");
		}
		Display.text = PlayerControl.TotalCoins.ToString();
	}
}
