/*
 * Draws the helper.tif gizmo icon at this object's position in the Scene view.
 */
using UnityEngine;

[System.Serializable]
public class HelperIcon : MonoBehaviour
{
	public HelperIcon() {}
	
	public virtual void OnDrawGizmos() 
	{
		Gizmos.DrawIcon(transform.position, "helper.tif");
	}
}
