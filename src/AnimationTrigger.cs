using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Plays an animation and sound once, on the first thing that enters the trigger.
/// </summary>
[Serializable]
public class AnimationTrigger : MonoBehaviour
{
	public GameObject AnimatedObject;
	
	public AnimationTrigger () //Constructor
	{
	}
	
	public virtual void OnTriggerEnter () //OnTriggerEnter is called when the Collider other enters the trigger
	{
		if (AnimatedObject != null) { //if the object is specified do this
			AnimatedObject.animation.Play();
			AnimatedObject.audio.Play(); //play the animation and sound on the object we specified
		}
		// Destroying itself means the trigger can only fire once.
		UnityEngine.Object.Destroy(gameObject); //then remove ourselves
	}
}
