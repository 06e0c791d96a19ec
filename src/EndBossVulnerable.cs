/*
 * Handles player projectiles hitting the boss's vulnerable part. If the Energy bar is already
 * under a quarter of its starting width, it sends BossDead and destroys itself; otherwise it
 * flashes and sends TakeDamage. Because the check runs before the hit is reported, with a starting
 * width of 1 the killing shot is the first to land once the bar is below 0.25.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class EndBossVulnerable : MonoBehaviour
{	
	public Transform HitSplash;
	public GameObject Energy;
	
	private float healthMeterSize;
	
	private bool isHit = false;
	
	private int hitCounter = 0;
	public GameObject RootObject;
	public bool EndBoss3;
		
	void Start () { healthMeterSize = Energy.transform.localScale.x; }
	
	void OnCollisionEnter (Collision collision) {
		
		
		if(collision.gameObject.tag == "PlayerProjectile")
		{
			if( Energy.transform.localScale.x < healthMeterSize/4 ){
				RootObject.SendMessage("BossDead");
				Destroy(gameObject);
				
			}
			else{
			
			// EndBoss3 bodies use the attached splash emitter for 0.5 s; other bosses spawn a copy
			// instead.
			if(EndBoss3) StartCoroutine(BossHitFlash());
			else EnemyHitFlash();
			RootObject.SendMessage("TakeDamage");
			}
		} 
		
	}
	
	void UpdateHit()
	{
		hitCounter += 1;
		var lerp = (Mathf.PingPong(Time.time, .1f)) / .1f;
		if(renderer.material.color != Color.black)renderer.material.color = Color.Lerp(Color.white, Color.grey, lerp);
		
		if( hitCounter > 50){
			hitCounter = 0;
			isHit = false;
			
			if(renderer.material.color != Color.black)renderer.material.color = Color.white;
		}
		
	}
	
	IEnumerator BossHitFlash()
	{
		HitSplash.renderer.particleEmitter.emit = true;
		
		yield return new WaitForSeconds(0.5f);
		
		HitSplash.renderer.particleEmitter.emit = false;
	}
	
	void EnemyHitFlash()
	{
		// The splash is parented to this object so it follows it, and is destroyed after 2 s.
		Transform ExplodeObject = (Transform)Instantiate(HitSplash, transform.position, transform.rotation);
		ExplodeObject.parent = transform;

		Destroy(ExplodeObject.gameObject,2);
	}
}
