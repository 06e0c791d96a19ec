/*
 * Scrolls the main texture of this renderer's material by time multiplied by the scroll speeds,
 * wrapped to [0, 1). TurnOnInView switches it on and off with visibility, and HalfwayMarker
 * removes it to fix the offset.
 */
using UnityEngine;

[System.Serializable]
public class ScrollUVs : MonoBehaviour
{
	public float scrollSpeedX = 0.5f;
	public float scrollSpeedY = 0.5f;

	public virtual void Update()
	{
		float offsetX = Mathf.Repeat(Time.time * scrollSpeedX, 1);
		float offsetY = Mathf.Repeat(Time.time * scrollSpeedY, 1);
		renderer.material.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
	}
}
