/*
 * Shakes the object while noise is on by easing it each frame toward a fresh random point within
 * NoiseAmount of the world origin. When noise is off, it eases the object back to the origin.
 * NoiseOn, NoiseOff and NoiseTimed only set the flag that Update reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NoiseMovement : MonoBehaviour
{
	public float Smooth = 5f;

	public float NoiseAmount = 10f;

	private Vector3 NewPosition;

	private bool NoiseActive;

	public NoiseMovement()
	{
	}

	public virtual void Update()
	{
		if (NoiseActive)
		{
			NewPosition = new Vector3(UnityEngine.Random.Range(-NoiseAmount, NoiseAmount), UnityEngine.Random.Range(-NoiseAmount, NoiseAmount), UnityEngine.Random.Range(-NoiseAmount, NoiseAmount));
			// Each frame moves deltaTime times Smooth of the remaining gap, which is about 8% at
			// 60 fps with Smooth at 5. Lerp clamps values above 1.
			transform.position = Vector3.Lerp(transform.position, NewPosition, Time.deltaTime * Smooth);
		}
		else
		{
			// Returns toward the world origin, not toward the position the object started at.
			transform.position = Vector3.Lerp(transform.position, Vector3.zero, Time.deltaTime * Smooth);
		}
	}

	public virtual void NoiseOn()
	{
		NoiseActive = true;
	}

	public virtual void NoiseOff()
	{
		NoiseActive = false;
	}

	/// <summary>
	/// Overlapping calls share one flag, so whichever wait ends first, or a NoiseOff call, stops
	/// the noise.
	/// </summary>
	public virtual IEnumerator NoiseTimed(float duration)
	{
		NoiseActive = true;
		yield return new WaitForSeconds(duration);
		NoiseActive = false;
	}
}
