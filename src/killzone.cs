/*
 * A trigger volume. It kills the player, destroys enemies and removes player projectiles. Player
 * and projectile hits count only when the negated PlayerControl.GravityDirection equals the sign
 * of the zone's y. Mathf.Sign returns 1 for 0, so GravityDirection -1 matches zones at y of 0 or
 * more, and 1 matches zones below 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class KillZone : MonoBehaviour
{
	private GameObject RunTimeScripts;
	
	public KillZone() {}
	
	public virtual void Awake() 
	{
		// If no RunTimeScripts object exists, the field stays null.
		if (GameObject.Find("RunTimeScripts") != null)
		{
			RunTimeScripts = GameObject.Find("RunTimeScripts");
		}
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other) 
	{
		if (other.gameObject.CompareTag("Player"))
		{
			// On death it stops the timer, plays the effects and hides the player. It freezes the
			// rigidbody, adds to both attempt counters, then waits two seconds before loading
			// LevelEnd.
			if (0 - PlayerControl.GravityDirection == Mathf.Sign(transform.position.y))
			{
				RunTimeScripts.SendMessage("CalculateTotalTime");
				LevelManager.player.SendMessage("PlayDeathSound");
				LevelManager.player.SendMessage("CreateExplosionFX");
				LevelManager.player.SendMessage("MakeInvisible");
				PlayerControl.PlayerDead = true;
				other.gameObject.rigidbody.useGravity = false;
				other.gameObject.rigidbody.velocity = Vector3.zero;
				int TotalAttempts = PlayerPrefs.GetInt("TotalAttempts");
				TotalAttempts++;
				PlayerPrefs.SetInt("TotalAttempts",TotalAttempts);
				StartGame.PlayerTotalTries++;
				yield return new WaitForSeconds(2);
				Application.LoadLevel("LevelEnd");
			}
		}
		if (other.gameObject.CompareTag("Enemy"))
		{
			Destroy(other.gameObject);
		}
		if (other.gameObject.CompareTag("PlayerProjectile"))
		{
			if (0 - PlayerControl.GravityDirection == Mathf.Sign(transform.position.y))
			{
				Destroy(other.gameObject);
			}
		}
	}
}
