using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Plays the scene-change wipe and shares GUI on/off state through static fields.
/// </summary>
[Serializable]
public class AnimationEvents : MonoBehaviour
{
	public static bool guiOn;
	
	public static int guiID;
	
	private static string levelToLoad;
	
	public AnimationEvents () //Constructor
	{
	}
	
	public virtual void Awake () //Awake is called when the script instance is being loaded
	{
		renderer.enabled = true;
		// Static state outlives scene loads, so it is reset in each new scene.
		guiOn = false;
	}
	
	public virtual IEnumerator Start () //Start is called just before any of the Update methods is called the first time
	{
		// Waits half a second before the default animation plays.
		yield return new WaitForSeconds(0.5f);
		animation.Play();
	}
	
	public virtual void EnableRenderer () 
	{
		renderer.enabled = true;
	}
	
	public virtual void DisableRenderer () 
	{
		renderer.enabled = false;
	}
	
	public virtual void guiOnEvent (int ID) 
	{
		guiOn = true;
		guiID = ID;
	}
	
	public virtual void guiOffEvent (int ID) 
	{
		guiOn = false;
		guiID = ID;
	}
	
	/// <summary>
	/// Keeps the level name until the wipe's LoadLevel event fires.
	/// </summary>
	public virtual void WipeOn (string levelName, string animationName) 
	{
		levelToLoad = levelName;
		animation.Play(animationName);
	}
	
	public virtual void LoadLevel () 
	{
		// Uses the static name set by the latest WipeOn from any instance.
		Application.LoadLevel(levelToLoad);
	}
	
	public virtual void TitleAnimation1 () 
	{
		animation.Play("TitleAnimIntro");
	}
	
	public virtual void TitleAnimation2 () 
	{
		animation.CrossFade("TitleAnim", 1f);
	}
}
