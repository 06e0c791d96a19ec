using System;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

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
		animation[RuntimeServices.op_Addition(string.Empty, animation.clip.name)].normalizedTime = delay;
	}
	
	public virtual void OnEnable () //This function is called when the object becomes enabled and active
	{
		animation[RuntimeServices.op_Addition(string.Empty, animation.clip.name)].normalizedTime = delay;
	}
	
	public virtual void OnBecameInvisible () //Sent when the renderer is no longer visible by any camera
	{
		// Stores the current progress, so the next OnEnable carries on from here.
		delay = animation[RuntimeServices.op_Addition(string.Empty, animation.clip.name)].normalizedTime;
	}
}
