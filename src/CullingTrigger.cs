using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Keeps its child objects inactive until something is inside the trigger, and turns them off again
/// on exit.
/// </summary>
[Serializable]
public class CullingTrigger : MonoBehaviour
{
	private UnityScript.Lang.Array transforms;
	
	public CullingTrigger () //Constructor
	{
		transforms = new UnityScript.Lang.Array();
	}
	
	public virtual void Start () //Start is called just before any of the Update methods is called the first time
	{
		// The result includes this object's own transform as well as its children's.
		transforms = (UnityScript.Lang.Array)(System.Array)GetComponentsInChildren(typeof(Transform));
		ActivateObjects(false);
	}
	
	public virtual void OnTriggerEnter () //OnTriggerEnter is called when the Collider other enters the trigger
	{
		ActivateObjects(true);
	}
	
	public virtual void OnTriggerExit () //OnTriggerExit is called when the Collider other has stopped touching the trigger
	{
		ActivateObjects(false);
	}
	
	/// <summary>
	/// Skips any transform with the same name as this object, so the trigger itself, and any child
	/// sharing its name, stays active.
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
