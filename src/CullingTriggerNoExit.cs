using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Like CullingTrigger, but once entered the children stay active.
/// </summary>
[Serializable]
public class CullingTriggerNoExit : MonoBehaviour
{
	private UnityScript.Lang.Array transforms;
	
	public CullingTriggerNoExit () //Constructor
	{
		transforms = new UnityScript.Lang.Array();
	}
	
	public virtual void Start () //Start is called just before any of the Update methods is called the first time
	{
		// Children begin inactive until the first entry into the trigger.
		transforms = (UnityScript.Lang.Array)(System.Array)GetComponentsInChildren(typeof(Transform));
		ActivateObjects(false);
	}
	
	public virtual void OnTriggerEnter () //OnTriggerEnter is called when the Collider other enters the trigger
	{
		ActivateObjects(true);
	}
	
	/// <summary>
	/// Matches by name, so children sharing this object's name are never toggled.
	/// </summary>
	public virtual void ActivateObjects (bool TurnOn) 
	{
		foreach (Transform i in transforms) {
			if ((i != null) && (i.name != name)) {
				i.gameObject.active = TurnOn;
			}
		}
	}
}
