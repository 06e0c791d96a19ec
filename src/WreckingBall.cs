/*
 * Loops the swing animation on AnimatedObject and, on trigger contact, hurts the player or
 * destroys a player projectile.
 */
using System;
using UnityEngine;

[Serializable]
public class WreckingBall : MonoBehaviour
{
	public GameObject AnimatedObject;
	public int DamageAmount = 2;
	private int HitDirection = -1;

	public virtual void Start()
	{
		AnimatedObject.animation.wrapMode = WrapMode.Loop;
		AnimatedObject.animation.Play();
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// Knockback is -1 when the player is at or right of the ball's x and 1 when left; the
			// damage is sent negated, so the default 2 arrives as -2.
			HitDirection = -1;
			if (!(LevelManager.playerTransform.position.x >= transform.position.x))
			{
				HitDirection = 1;
			}
			PlayerControl.HitDirection = (int)Mathf.Sign(HitDirection);
			LevelManager.player.SendMessage("TakeDamage", (float)(0 - DamageAmount));
		}
		if (other.gameObject.tag == "PlayerProjectile")
		{
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
