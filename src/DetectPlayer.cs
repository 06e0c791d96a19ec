using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Damages the player when they enter the trigger; the other methods are driven by animation
/// events.
/// </summary>
[Serializable]
public class DetectPlayer : MonoBehaviour
{
	public float DamageAmount;
	
	public DetectPlayer () //Constructor
	{
		DamageAmount = 1f;
	}
	
	public virtual void OnTriggerEnter (Collider other) //OnTriggerEnter is called when the Collider other enters the trigger
	{
		if (other.gameObject.tag == "Player") {
			// The hit direction is always -1, whichever side the player comes in from.
			PlayerControl.HitDirection = -1;
			// The amount is sent as a negative value.
			LevelManager.player.SendMessage("TakeDamage", -DamageAmount, SendMessageOptions.RequireReceiver);
		}
	}
	
	public virtual void CameraShake () 
	{
		LevelManager.NoiseNode.SendMessage("NoiseTimed", 0.5f, SendMessageOptions.RequireReceiver);
	}
	
	public virtual void PlaySound () 
	{
		audio.Play();
	}
}
