using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Draws the texture over the whole screen on every GUI pass, with no condition.
/// </summary>
[Serializable]
public class BlackOverlayInGame : MonoBehaviour
{
	public Texture2D OverlayTexture;
	
	public BlackOverlayInGame () //Constructor
	{
	}
	
	public virtual void OnGUI () //OnGUI is called for rendering and handling GUI events
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), OverlayTexture);
	}
}
