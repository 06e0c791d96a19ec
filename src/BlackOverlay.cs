using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Draws a full-screen texture while the static Active flag is set.
/// </summary>
[Serializable]
public class BlackOverlay : MonoBehaviour
{
	public Texture2D OverlayTexture;
	
	public static bool Active;
	
	public BlackOverlay () //Constructor
	{
	}
	
	public virtual void Start () //Start is called just before any of the Update methods is called the first time
	{
		// Active is static, so each scene turns it off when this starts.
		Active = false;
	}
	
	public virtual void OnGUI () //OnGUI is called for rendering and handling GUI events
	{
		if (Active) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), OverlayTexture);
		}
	}
}
