/*
 * Destroys this object effectTime seconds after Start, and lets any attached legacy particle
 * emitter emit for half a second before switching it off.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ParticleStop : UnityEngine.MonoBehaviour
{
	public float effectTime;

	public ParticleStop()
	{
		effectTime = 1f;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		// Destruction is scheduled before the emitter check, so it happens even when no emitter is
		// attached.
		UnityEngine.Object.Destroy(this.gameObject, effectTime);
		if (!this.particleEmitter)
		{
			yield break;
		}
		this.particleEmitter.emit = true;
		yield return new UnityEngine.WaitForSeconds(0.5f);
		this.particleEmitter.emit = false;
	}

	public virtual void Main()
	{
	}
}
