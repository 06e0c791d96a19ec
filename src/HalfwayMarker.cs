/*
 * A one-shot trigger. On first entry it removes ScrollUVs and fixes the texture at a still offset.
 * It then sets PlayerControl.Halfway and plays its sound and animation. SetStartPosition copies
 * StartPoint's position into a static field that all instances share.
 */
using UnityEngine;

[System.Serializable]
public class HalfwayMarker : MonoBehaviour
{
	public GameObject[] UI_Gears;
	public GameObject[] Level_Gears;
	public Transform StartPoint;
	/// <summary>
	/// Cleared after the first trigger, so later entries do nothing.
	/// </summary>
	private bool Active = true;
	public static Vector3 StartPointPosition;
	public virtual void SetStartPosition() 
	{
		StartPointPosition = StartPoint.position;
	}
	
	public virtual void OnTriggerEnter() 
	{
		if (Active)
		{
			// Switching ScrollUVs off as it is removed stops it overwriting the fixed offset set below.
			(GetComponent(typeof(ScrollUVs)) as ScrollUVs).enabled = false;
			Destroy(GetComponent(typeof(ScrollUVs)));
			Material thisMaterial = renderer.material;
			thisMaterial.SetTextureScale("_MainTex", new Vector2(1, 1));
			thisMaterial.SetTextureOffset("_MainTex", new Vector2(0, 0.9f));
			PlayerControl.Halfway = true;
			audio.Play();
			animation.Play();
			Active = false;
		}
	}
}
