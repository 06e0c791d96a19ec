/*
 * Draws the helperPurple.tif gizmo icon at this object's position in the Scene view.
 */
using UnityEngine;

[System.Serializable]
public class HelperPurpleIcon : MonoBehaviour
{
	public HelperPurpleIcon() {}
	
	public virtual void OnDrawGizmos() 
	{
		Gizmos.DrawIcon(transform.position, "helperPurple.tif");
	}
}
