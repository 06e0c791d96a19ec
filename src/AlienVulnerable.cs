using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Counts projectile hits on one alien part and reports damage and death to the root object.
/// </summary>
[Serializable]
public class AlienVulnerable : MonoBehaviour
{
	public Transform HitSplash;
	
	public GameObject RootObject;
	
	public Transform EyeStart;
	
	private bool isHit;
	
	private int HitPoints;
	
	private int hitCounter;
	
	public AlienVulnerable () //Constructor
	{
		HitPoints = 4;
	}
	
	public virtual void OnCollisionEnter (Collision collision) //Sent when an incoming collider makes contact with this object's collider
	{
		// Only player projectiles cost hit points; any other collision is ignored.
		if (collision.gameObject.tag == "PlayerProjectile") {
			HitPoints--;
			if (HitPoints <= 0) {
				// RequireReceiver logs an error if RootObject has no BossDead handler.
				RootObject.SendMessage("BossDead", SendMessageOptions.RequireReceiver);
				UnityEngine.Object.Destroy(gameObject);
			}
			// The flash and TakeDamage still run on the killing hit, because Destroy takes effect
			// at the end of the frame.
			EnemyHitFlash();
			RootObject.SendMessage("TakeDamage", SendMessageOptions.RequireReceiver);
		}
	}
	
	public virtual void UpdateHit () 
	{
		hitCounter++;
		// Goes 0 to 1 and back every 0.2 seconds, so the tint flickers between white and grey.
		float flickerAmount = UnityEngine.Mathf.PingPong(Time.time, 0.1f) / 0.1f;
		if (renderer.material.color != Color.black) { // If the alien is already blocking, don't reset the material color to white
			renderer.material.color = Color.Lerp(Color.white, Color.grey, flickerAmount);
		}
		// The flicker lasts 50 calls before the colour is set back to white.
		if (hitCounter > 50) {
			hitCounter = 0;
			isHit = false;
			if (renderer.material.color != Color.black) {
				renderer.material.color = Color.white;
			}
		}
	}
	
	public virtual void EnemyHitFlash () 
	{
		Transform hitFlash = (Transform)UnityEngine.Object.Instantiate(HitSplash, transform.position, transform.rotation);
		// Puts the splash 25 units further along Z than this object.
		float newZ = hitFlash.transform.position.z + 25;
		Vector3 position = hitFlash.transform.position;
		position.z = newZ;
		hitFlash.transform.position = position;
		// Parenting keeps the splash moving with the alien; it is removed after 2 seconds either
		// way.
		hitFlash.parent = transform;
		UnityEngine.Object.Destroy(hitFlash.gameObject, 2f);
	}
}
