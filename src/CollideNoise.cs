using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Plays its sound when a player projectile hits, at most once every half second.
/// </summary>
[Serializable]
public class CollideNoise : MonoBehaviour
{
	private float nextFire;
	
	public CollideNoise () //Constructor
	{
	}
	
	public virtual void OnCollisionEnter (Collision collision) //Sent when an incoming collider makes contact with this object's collider
	{
		if (collision.gameObject.CompareTag("PlayerProjectile") && !(Time.time <= nextFire)) {
			nextFire = Time.time + 0.5f;
			audio.Play();
		}
	}
}
