/*
 * Runs a boss fight whose methods are invoked by name through SendMessage. TriggerAwake starts the
 * fight and narrows the camera borders. After that, animation events pick idle, claw or laser
 * attacks, throw junk and spawn energy cubes. TakeDamage pauses the current animation, shrinks the
 * energy meter and sinks the boss for five seconds, and BossDead ends the fight and restores the
 * camera borders. AnimationName and LaserAnimationName are set by the attack methods and read
 * later by TakeDamage, BossDead and ShootLaser, so a LaserAttack method must run before
 * ShootLaser.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class EndBoss3 : MonoBehaviour
{
	public GameObject VulnerableObject;
	public GameObject BossMesh;
	public GameObject RightClaw;
	public GameObject LeftClaw;
	
	public GameObject HeadObject;
	
	/// <summary>
	/// Junk holds the prefabs spawned by ThrowJunk, while JunkProxie are the carried copies that
	/// are only shown between GetJunk and ThrowJunk.
	/// </summary>
	public Transform[] Junk;
	public GameObject[] JunkProxie;
	public Transform JunkStart;
	public GameObject EnergyMeter;
	public GameObject Energy; 
	
	public GameObject[] Turret;
	public Transform Projectile;
	
	public GameObject IntroDoor;
	public GameObject Laser;
	public GameObject LaserEnd;
	
	public ParticleEmitter HitSplashRight;
	public ParticleEmitter HitSplashLeft;
	
	public ParticleEmitter LaserFX;
	public ParticleEmitter DeathFX;
	
	public Transform EnergyCube;
	public Transform EnergyCubeStart;
	
	public ParticleEmitter HitSplashEmitter;
	public Transform[] DeathObject;
	
	public AudioClip HitSound;
	public AudioClip IntroSound;
	public AudioClip RaySound;
	public AudioClip GatherSound;
	public AudioClip QuickSound;
	public AudioClip BossSoundtrack;

	/// <summary>
	/// Full width of the energy bar, captured in Start; UpdateEnergyMeter removes a fifth of it per
	/// hit.
	/// </summary>
	private float healthMeterSize;	
	
	private int AttackCounter = 0;
	
	private GameObject ShakeNode;
	private bool Active = false;
	private bool LaserActive = false;
	
	private Transform DebrisObject;
	private bool Dead = false;
	private bool TurretsOn = false;
	
	private string AnimationName;
	private string LaserAnimationName;
	
	private bool musicPlaying = false;
	
	private Transform PickUp;
	
	/// <summary>
	/// Static, so every EndBoss3 instance shares it; TakeDamage sets it for five seconds and
	/// FixedUpdate reads it to sink the boss.
	/// </summary>
	public static bool isHit = false;
	
	private GameObject RunTimeScripts;
	
	/// <summary>
	/// Saved in TriggerAwake before the borders are overwritten, and cast back to int when BossDead
	/// restores them.
	/// </summary>
	private float LeftBorderOriginal;
	private float RightBorderOriginal;
	
	/// <summary>
	/// Captured in Start; TakeDamage snaps the boss back here after each hit's sink.
	/// </summary>
	private Vector3 OriginalPosition;
	
	private Transform JunkObject;
	
	void Start ()
	{	
		healthMeterSize = Energy.transform.localScale.x;
		OriginalPosition = transform.position;
		ShakeNode = GameObject.Find("NoiseNode");
		TurretsOn = false;
		musicPlaying = false;
		
		
		if( GameObject.Find("RunTimeScripts") != null ) RunTimeScripts = GameObject.Find("RunTimeScripts");
		
		// Carried junk stays hidden until GetJunk shows it.
		for ( int u = 0 ; u < JunkProxie.Length; u ++ ){ JunkProxie[u].renderer.enabled = false; }
		isHit = false;
		// TurretsOn was just cleared, so this call changes nothing; turret animations start only
		// in Idle.
		TurretsOff();
		
		BossMesh.animation["EndBoss3_Idle_copy"].speed = 1;
		transform.position = OriginalPosition;
	}
	
	/// <summary>
	/// Returning while timeScale is below 1 freezes laser tracking, sinking and the head pulse
	/// while the game is slowed or paused.
	/// </summary>
	void FixedUpdate()
	{	if( Time.timeScale < 1 ) return;

		if(LaserActive) LookAndShoot();
		if(isHit) UpdateHit();

		// PingPong over 0.2 divided by 0.2 ramps 0 to 1 and back every 0.4 s; at Time.time 0.3 it
		// gives 0.1 / 0.2 = 0.5, halfway between red and dark red.
		var lerp = (Mathf.PingPong(Time.time, .2f)) / .2f;                
		HeadObject.renderer.materials[0].color = Color.Lerp(Color.red, new Color(0.25f, 0, 0), lerp);

	
	}
	
	void TriggerAwake ()
	{
		// Only the first call does anything, so re-entering the trigger neither restarts the fight
		// nor overwrites the saved borders.
		if (!Active)
		{
			Active = true;
			AnimationName = "EndBoss3_Throw_copy";
			BossMesh.animation.Play(AnimationName);
			IntroDoor.animation.Play("GateClose1");
			
			RegularMove();
			
			LevelManager.EndBossLevel = true;
			LeftBorderOriginal = (Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).LeftBorder;
			RightBorderOriginal = (Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).RightBorder;
			(Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).LeftBorder = -210;
			(Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).RightBorder = -300;
		}
	}
	
	void StartMusic()
	{
		// Called from every Idle; the flag makes the soundtrack start only once.
		if( musicPlaying == false ){
			musicPlaying = true;
			Camera.main.audio.clip = BossSoundtrack;
			Camera.main.audio.Play();
		}

	}
	
	void UpdateEnergyMeter ()
	{
		Vector3 meterScale = Energy.transform.localScale;
		// healthMeterSize/10*2 is one fifth of the full width: with a width of 1 the bar goes 0.8,
		// 0.6, 0.4, 0.2, 0, and the clamp keeps it in 0..healthMeterSize.
		meterScale.x -= (healthMeterSize)/10 * 2;
		Energy.transform.localScale = meterScale;
		meterScale = Energy.transform.localScale;
		meterScale.x = Mathf.Clamp(Energy.transform.localScale.x,0,healthMeterSize);
		Energy.transform.localScale = meterScale;
		EnergyMeter.animation.Play("SquashHit_Unit1");
	}
	
	void UpdateHit()
	{
		
		Vector3 hitPosition = transform.position;
		// Each fixed step moves 0.5*deltaTime of the remaining gap toward y = -250. At y = 0 with
		// a 0.02 s step, that is 1% of the gap, so the boss drops 2.5 units and slows as it nears
		// the target.
		hitPosition.y = Mathf.Lerp(transform.position.y, -250 , (0.5f) * Time.deltaTime); 
		transform.position = hitPosition;

	}
	
	IEnumerator TakeDamage ()
	{
		// The guard ignores any hit during the five-second window.
		if(!isHit){
			isHit = true;
			// AnimationName is set by the opening throw, Idle and the attack methods.
			BossMesh.animation[AnimationName].speed = 0;
			BossMesh.animation.Play("EndBoss3_Hit_copy");
			
			audio.PlayOneShot(HitSound);
			
			UpdateEnergyMeter();
			yield return new WaitForSeconds(5);

			isHit = false;
			TurretsOff();
			
			// The paused attack animation gets its speed back, but the throw animation is played,
			// which restarts the attack cycle from the top.
			BossMesh.animation[AnimationName].speed = 1;
			transform.position = OriginalPosition;
			BossMesh.animation.Play("EndBoss3_Throw_copy");	
		}
	}
	
	void BossDead()
	{
		Destroy(EnergyMeter);
		LevelManager.EnemiesKilled += 1;
		SendAchievement("1008202");
		HeadObject.renderer.enabled = false;
		DeathFX.emit = true;
		BossMesh.animation[AnimationName].speed = 0;
		TurretsOff();
		// The animation stops below, so no StopLaser event would end a laser in progress.
		Dead = true;
		StopLaser();
		
		// Turrets are told to die by message; null slots are skipped.
		for ( var t = 0 ; t < Turret.Length; t ++ ){ if( Turret[t] != null ) Turret[t].SendMessage("KillEnemy"); }
		BossMesh.animation.Stop();
		audio.Stop();
		
		LevelManager.EndBossLevel = false;
		
		(Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).LeftBorder = (int)LeftBorderOriginal;
		(Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).RightBorder = (int)RightBorderOriginal;
		
		// The second achievement is sent only when the stored TotalAttempts is exactly 1.
		if(PlayerPrefs.GetInt("TotalAttempts") == 1) SendAchievement("1008222");
		
	}
	
	void SendAchievement(string Achievement)
	{

		// On iOS the ID goes through as a string. On Android it is parsed to an int, which throws
		// on non-digit text, and is sent only if an AndroidOpenFeint object exists. Other
		// platforms send nothing.
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{ 
			OpenFeint.UnlockAchievement(Achievement); 
		}
		
		if( Application.platform == RuntimePlatform.Android )
		{ 
			int AchievementID = int.Parse(Achievement);   
		
			if( GameObject.Find("AndroidOpenFeint") != null ){ 
		
				GameObject AndroidOpenFeintObject = GameObject.Find("AndroidOpenFeint"); 
				AndroidOpenFeintObject.SendMessage("PostAchievement",AchievementID);
		
			}
		}
	
	}
	
	
	
	
	void Idle()
	{
		StartMusic();
		RegularMove();
		// Turret animations start once and stay on until TurretsOff clears the flag in ClawAttack,
		// a LaserAttack method or the end of a hit.
		if(!TurretsOn)
		{
			for ( var t = 0 ; t < Turret.Length; t ++ ){ if( Turret[t] != null ) Turret[t].animation.Play(); }	
			TurretsOn = true;
		}
		// Recorded so that TakeDamage and BossDead can pause this animation.
		AnimationName = "EndBoss3_Idle_copy";
		BossMesh.animation.Play("EndBoss3_Idle_copy");
	}
	
	void GetJunk()
	{
		for ( var u = 0 ; u < JunkProxie.Length; u ++ ){ JunkProxie[u].renderer.enabled = true; }
	}
	
	void ThrowJunk()
	{
		
		for ( var u = 0 ; u < JunkProxie.Length; u ++ ){ JunkProxie[u].renderer.enabled = false; }
		for ( var j = 0 ; j < Junk.Length; j ++ )
		{
			// Each prefab needs a Rigidbody. With ForceX at 0.6, velocity is (80, 200, 120):
			// sideways spread is at most about 133 either way, and upward and forward speed are
			// fixed. Each piece is destroyed after 5 s.
			JunkObject = (Transform)Instantiate(Junk[j],JunkStart.position,Quaternion.identity);
			JunkObject.parent = null;
			
			
			JunkObject.rigidbody.useGravity = true;
			var ForceX = UnityEngine.Random.Range(-1.0f,1.0f);
			var ForceY = UnityEngine.Random.Range(-1.0f,1.0f);
			JunkObject.rigidbody.velocity = new Vector3(ForceX/3, 0.5f, 0.3f)*400;
			JunkObject.rigidbody.angularVelocity = new Vector3(ForceX,ForceY,ForceX)*150;
			Destroy(JunkObject.gameObject,5);
		}
		
		// One energy cube is spawned per throw, after the junk.
		GiveEnergy();
	
	}
	
	void ClawAttack()
	{
		RegularMove();
		TurretsOff();
		AnimationName = "EndBoss3_Claws_copy";
		BossMesh.animation.Play("EndBoss3_Claws_copy");
	}
	
	void LaserAttackLeft()
	{
		RegularMove();
		TurretsOff();
		AnimationName = "EndBoss3_LaserLeft_copy";
		BossMesh.animation.Play("EndBoss3_LaserLeft_copy");
		// Read later by ShootLaser to pick which end-point animation the beam follows.
		LaserAnimationName = "EndBoss3_LaserEndLeft";
	}
	
	void LaserAttackRight()
	{
		RegularMove();
		TurretsOff();
		AnimationName = "EndBoss3_LaserRight_copy";
		BossMesh.animation.Play("EndBoss3_LaserRight_copy");
		LaserAnimationName = "EndBoss3_LaserEndRight";
	}
	
	IEnumerator ShootLaser()
	{
		LaserFX.emit = true;
		LaserEnd.animation.Play(LaserAnimationName);
		ShakeOn();
		audio.Stop();
		audio.clip = RaySound;
		audio.loop = true;
		audio.Play();
		// LaserActive turns on 0.1 s late, so tracking and damage start just after the effects,
		// and not at all once the boss has died.
		yield return new WaitForSeconds(0.1f);
		LaserActive = !Dead;
	}
	
	/// <summary>
	/// Rotation and z scale are reset so the beam returns to its neutral shape. Looping is cleared
	/// so the next clip played on this AudioSource does not repeat.
	/// </summary>
	void StopLaser()
	{
		LaserActive = false;
		LaserFX.emit = false;
		Laser.transform.rotation = Quaternion.identity;
		Vector3 laserScale = Laser.transform.localScale;
		laserScale.z = 1;
		Laser.transform.localScale = laserScale;
		ShakeOff();
		audio.loop = false;
		audio.Stop();
	}
	
	void LookAndShoot()
	{
		
		
		
		// The beam is aimed at LaserEnd and stretched along local z by the distance between them.
		Laser.transform.LookAt(LaserEnd.transform);
		Vector3 laserScale = Laser.transform.localScale;
		laserScale.z = Vector3.Distance(Laser.transform.position, LaserEnd.transform.position);
		Laser.transform.localScale = laserScale;

		// Damage is applied on every fixed step while the end point is within 10 units, so
		// standing in the beam takes 10 per step.
		if( Vector3.Distance(LaserEnd.transform.position, LevelManager.playerTransform.position) < 10 ){
			
			DamagePlayer(LaserEnd.transform.position, 10);
		}

	}
	
	void DamagePlayer(Vector3 DamagePosition, float DamageAmount){
		
		// Side is 1 when the player is left of the damage point and -1 otherwise; the amount is
		// sent negated to the player's TakeDamage.
		int Side = -1;
		if(LevelManager.playerTransform.position.x < DamagePosition.x ) Side = 1;
		PlayerControl.HitDirection = (int)Mathf.Sign(Side);
		LevelManager.player.SendMessage("TakeDamage",-DamageAmount);

	}
	
	
	
	IEnumerator Shake(float duration)
	{
		ShakeOn();
		yield return new WaitForSeconds(duration);
		ShakeOff();
	}
	
	void ShakeOn(){ ShakeNode.SendMessage("NoiseOn"); }
	
	void ShakeOff(){ ShakeNode.SendMessage("NoiseOff"); }

	void TurretsOff()
	{
		if( TurretsOn )
		{
			for ( var t = 0 ; t < Turret.Length; t ++ ){ if( Turret[t] != null ) Turret[t].animation.Stop(); }	
			TurretsOn = false;
		}
	}
	
	
	
	/// <summary>
	/// Clap events only play sound, shake and splash; the Attack variants below also deal 6 damage
	/// within 25 units of the splash point.
	/// </summary>
	void ClapRight(){ 
	
		RightClaw.audio.Play();
		StartCoroutine(Shake(0.1f));
		HitSplashRight.Emit(1);
	}
	void ClapLeft(){ 
	
		LeftClaw.audio.Play(); 
		StartCoroutine(Shake(0.1f));
		HitSplashLeft.Emit(1);
	}
	void AttackRight(){ 
	
		RightClaw.audio.Play(); 
		StartCoroutine(Shake(0.3f));
		HitSplashRight.Emit(1);
		if( Vector3.Distance(HitSplashRight.transform.position,LevelManager.playerTransform.position) < 25 ){
			DamagePlayer(HitSplashRight.transform.position,6);
		}
	}
	void AttackLeft(){ 
	
		LeftClaw.audio.Play(); 
		StartCoroutine(Shake(0.3f));
		HitSplashLeft.Emit(1);
		
		if( Vector3.Distance(HitSplashLeft.transform.position,LevelManager.playerTransform.position) < 25 ){
			DamagePlayer(HitSplashLeft.transform.position,6);
		}
		
	}
	
	void LaserGather()
	{
		// All these sound methods replace the clip on one AudioSource, so each cuts off whatever
		// was playing; only RegularMove loops.
		audio.clip = GatherSound;
		audio.loop = false;
		audio.Play();
	}
	
	void QuickMove()
	{
		audio.clip = QuickSound;
		audio.loop = false;
		audio.Play();
	}
	
	void RegularMove()
	{
		audio.clip = IntroSound;
		audio.loop = true;
		audio.Play();
	}
	
	void GiveEnergy()
	{
		// PickUp keeps only the most recent cube.
		PickUp = (Transform)Instantiate(EnergyCube, EnergyCubeStart.position, Quaternion.identity);
		PickUp.rigidbody.angularVelocity = new Vector3(0.5f,0.5f,0.5f)*20;
	}

}
