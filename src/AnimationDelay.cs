using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Starts the clip part-way through and keeps its progress while it is out of view.
/// </summary>
[Serializable]
public class AnimationDelay : MonoBehaviour
{
	public float delay;
	
	public AnimationDelay () //Constructor
	{
	}
	
	public virtual void Awake () //Awake is called when the script instance is being loaded
	{
		// delay is a normalized time, so 0.5 begins halfway through the clip.
		animation[animation.clip.name].normalizedTime = delay;
	}
	
	public virtual void OnEnable () //This function is called when the object becomes enabled and active
	{
		animation[animation.clip.name].normalizedTime = delay;
	}
	
	public virtual void OnBecameInvisible () //Sent when the renderer is no longer visible by any camera
	{
		// Stores the current progress, so the next OnEnable carries on from here.
		delay = animation[animation.clip.name].normalizedTime;
	}
}
