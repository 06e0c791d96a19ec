/*
 * Draws the helperBlue.tif gizmo icon at this object's position in the Scene view.
 */
using UnityEngine;

[System.Serializable]
public class HelperBlueIcon : MonoBehaviour
{
	public HelperBlueIcon() {}
	
	public virtual void OnDrawGizmos() 
	{
		Gizmos.DrawIcon(transform.position, "helperBlue.tif");
	}
}
