using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// On entry, sets SideScroll's camera distance and offsets for this stretch of the level.
/// </summary>
[Serializable]
public class CameraNode : MonoBehaviour
{
	public int distance;
	
	public float offsetY;
	
	public int offsetX;
	
	public CameraNode () //Constructor
	{
		distance = 60;
		offsetY = 15f;
		offsetX = 15;
	}
	
	public virtual void OnTriggerEnter () //OnTriggerEnter is called when the Collider other enters the trigger
	{
		// The distance is scaled by the global modifier and cut down to a whole number.
		SideScroll.distance = (int)(distance * SideScroll.CameraDistanceModifier);
		// offsetY is relative to this node's height, whereas offsetX is applied as it is.
		SideScroll.offsetY = transform.position.y + offsetY;
		SideScroll.offsetX = offsetX;
	}
}
