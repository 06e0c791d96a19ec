using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Passes animation events on to the root object.
/// </summary>
[Serializable]
public class Alien_Events : MonoBehaviour
{
	public GameObject RootObject;
	
	public Alien_Events () //Constructor
	{
	}
	
	public virtual void MakeNoise () 
	{
		RootObject.SendMessage("MakeNoise");
	}
}
