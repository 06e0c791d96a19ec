using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Plays the default animation when the object starts.
/// </summary>
[Serializable]
public class AnimationForcePlay : MonoBehaviour
{
	public AnimationForcePlay () //Constructor
	{
	}
	
	public virtual void Start () //Start is called just before any of the Update methods is called the first time
	{
		animation.Play();
	}
}
