/*
 * Runs a boss fight whose methods are invoked by name through SendMessage, several of them
 * forwarded by EndBoss2_Events. TriggerCenter starts the fight once, closing the intro door and
 * saving, then narrowing, the main camera's SideScroll borders. Update aims the vulnerable part at
 * the player or at EyeStart, following a flag that LookAtPlayer and LookForward set. TakeDamage
 * shrinks the energy bar by a fifth of its starting width per hit. BossDead records progress,
 * kills the remaining turrets, scatters debris, restores the saved borders and destroys the boss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EndBoss2 : MonoBehaviour
{
	public GameObject VulnerableObject;
	public GameObject BossMesh;
	public GameObject EnergyMeter;
	public GameObject Energy;
	public GameObject[] Turret; 
	public Transform Projectile;
	public Transform ProjectileHuge;
	public GameObject IntroDoor;
	public Transform ProjectileStart;
	public Transform EyeStart;
	public Transform EnergyCube;
	public Transform EnergyCubeStart;
	public ParticleEmitter HitSplashEmitter;
	public Transform DeathFX;
	public Transform[] DeathObject;
	public AudioClip IntroSound;
	public AudioClip FlightSound;
	public AudioClip ShootSound;
	public AudioClip GatherSound;
	public AudioClip HitSound;
	public AudioClip DeathSound;
	public AudioClip BossSoundtrack;
	
	/// <summary>
	/// Full width of the energy bar, read once in Start; each damage step and the clamp are
	/// measured against it.
	/// </summary>
	private float healthMeterSize;
	private int AttackCounter = 0;
	/// <summary>
	/// Set by TriggerCenter so the intro runs only the first time it is called.
	/// </summary>
	private bool Active = false;
	private GameObject ShakeNode;
	private bool LookAtPlayerActive;
	private Transform PickUp;
	private Transform DebrisObject;

	public static bool isHit = false;
	private GameObject RunTimeScripts;
	private float LeftBorderOriginal;
	private float RightBorderOriginal;
	
	void Start()
	{
		healthMeterSize = Energy.transform.localScale.x;	
		ShakeNode = GameObject.Find("NoiseNode");
		if (GameObject.Find("RunTimeScripts") != null)
			RunTimeScripts = GameObject.Find("RunTimeScripts");
	}
	
	void Update()
	{
		
		// Aiming is skipped while the game runs slower than normal speed, such as when paused at
		// time scale zero.
		if(Time.timeScale >= 1)
		{
			if (LookAtPlayerActive == true)
				VulnerableObject.transform.LookAt(LevelManager.playerTransform);
			else
				VulnerableObject.transform.LookAt(EyeStart);
		}
	}
	
	void LookAtPlayer()
	{
		LookAtPlayerActive = true;
	}
	
	void LookForward()
	{
		LookAtPlayerActive = false;
	}
	
	void UpdateEnergyMeter()
	{
		float clampedWidth;
	
		Vector3 energyScale = Energy.transform.localScale;
		// Removes two tenths of the starting width per hit: with a starting width of 1.0 the bar
		// goes to about 0.8, 0.6, 0.4, 0.2 and 0, so five hits empty it.
		energyScale.x -= healthMeterSize / 10 * 2;
		Energy.transform.localScale = energyScale;
			
		// Keeps the width between 0 and the starting size, so further hits leave an empty bar at 0
		// instead of a negative scale.
		clampedWidth = Mathf.Clamp(Energy.transform.localScale.x, 0, healthMeterSize);
	
		energyScale = Energy.transform.localScale;
		energyScale.x = clampedWidth;
		Energy.transform.localScale = energyScale;
			
		EnergyMeter.animation.Play("SquashHit_Unit1");	
	}
	
	void GiveEnergy()
	{
		PickUp = (Transform)Instantiate(EnergyCube, EnergyCubeStart.position, Quaternion.identity);
		PickUp.rigidbody.angularVelocity = new Vector3 (0.5f, 0.5f, 0.5f)* 20;
	}
	
	IEnumerator TakeDamage()
	{
		audio.PlayOneShot(HitSound);
		// Splash emission stays on for one second, then the coroutine turns it off.
		HitSplashEmitter.emit = true;
		UpdateEnergyMeter();
		yield return new WaitForSeconds (1.0f);
		HitSplashEmitter.emit = false;
	}
	
	void TriggerCenter()
	{
		if (Active == false)
		{
			Active = true;
			animation.Play("EndBoss2_Intro");
			IntroDoor.animation.Play("GateClose1");
			LevelManager.EndBossLevel = true;
			audio.PlayOneShot(IntroSound);	
			// The original borders are saved before being overwritten so BossDead can put them
			// back when the fight ends.
			LeftBorderOriginal = (Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).LeftBorder;
			RightBorderOriginal = (Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).RightBorder;
			(Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).LeftBorder = -217;
			(Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).RightBorder = -240;
		}
	}
	
	void StartMusic()
	{
		Camera.main.audio.clip = BossSoundtrack;
			Camera.main.audio.Play();
	}
	
	void BossDead()
	{
		LevelManager.EnemiesKilled++;
		SendAchievement("1008192");
		PlayerPrefs.SetInt("WorldMap", 3);
		var TotalEnemiesKilled = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
		TotalEnemiesKilled ++;
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", TotalEnemiesKilled);
		// RunTimeScripts is only assigned when that object exists at Start.
		if (RunTimeScripts != null) RunTimeScripts.SendMessage("EnemyAchievements");
		PlayerPrefs.SetInt("HasShield", 1);
		PlayerPrefs.SetInt("ShieldTutorial", 1);
		audio.PlayOneShot(DeathSound);
		Destroy(EnergyMeter);
		// Null or destroyed slots in Turret are skipped, so only existing turrets get KillEnemy.
		for (var i = 0; i < Turret.Length; i++)
		{
			if (Turret[i] != null)
				Turret[i].SendMessage("KillEnemy");
		}
		audio.PlayOneShot(DeathSound);
		Instantiate(DeathFX, VulnerableObject.transform.position, Quaternion.identity);
	
		for (var i = 0; i < DeathObject.Length; i++)
		{
			DebrisObject = (Transform)Instantiate(DeathObject[i], ProjectileStart.position, Quaternion.identity);
			// Each debris piece draws one random X and Z in [-1, 1] and uses them for both
			// velocity and spin; for example, RandomX 0.2 and RandomZ -1 give velocity (30, 75,
			// -150) and angular velocity (30, -150, 30).
			var RandomX = UnityEngine.Random.Range(-1.0f, 1.0f);	
			var RandomZ = UnityEngine.Random.Range(-1.0f, 1.0f);				
			DebrisObject.rigidbody.velocity = new Vector3(RandomX, 0.5f, RandomZ) * 150;
			DebrisObject.rigidbody.angularVelocity = new Vector3(RandomX, RandomZ, RandomX) * 150;
		
			DebrisObject.transform.localScale = DebrisObject.transform.localScale * 3;
			// Debris ignores the player's collider, and each piece is removed after three seconds.
			Physics.IgnoreCollision(DebrisObject.gameObject.collider, LevelManager.player.collider);
			Destroy(DebrisObject.gameObject, 3.0f);
		}
		
		ShakeOff();
		PlayerPrefs.SetInt("Level0-3", 1);
		LevelManager.EndBossLevel = false;
		(Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).LeftBorder = (int)LeftBorderOriginal;
		(Camera.main.GetComponent(typeof(SideScroll)) as SideScroll).RightBorder = (int)RightBorderOriginal;
		Destroy(gameObject);	
	}
	
	void SendAchievement(string Achievement)
	{
		// iPhone unlocks through OpenFeint directly, Android parses the id string to an int and
		// forwards it only if an AndroidOpenFeint object exists, and other platforms do nothing.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			OpenFeint.UnlockAchievement(Achievement);
		}
		
		if(Application.platform == RuntimePlatform.Android)
		{
			int AchievementID = UnityScript.Lang.UnityBuiltins.parseInt(Achievement);
			if (GameObject.Find("AndroidOpenFeint") != null)
			{
				var AndroidOpenFeintObject = GameObject.Find("AndroidOpenFeint");
				AndroidOpenFeintObject.SendMessage("PostAchievement", AchievementID);
			}
		}
	}
	
	void StartAttackSequence()
	{
		animation.CrossFade("EndBoss2_Idle", 2.0f);
		BossMesh.animation.CrossFade("EndBoss2_FullAttack_copy", 2.0f);
		for (var i = 0; i < Turret.Length; i++)
		{
			if (Turret[i] != null)
				Turret[i].animation.Play();
		}
		
	}
	
	IEnumerator LaserAttack()
	{
		audio.PlayOneShot(ShootSound);
		Transform LaserShot = (Transform)Instantiate(Projectile, ProjectileStart.position, Quaternion.identity);
		// The shot ignores the vulnerable part's collider, so it does not hit the boss as it
		// leaves ProjectileStart.
		Physics.IgnoreCollision(LaserShot.gameObject.collider, VulnerableObject.collider);
		// The shot travels at 100 units per second along the vulnerable part's forward axis, which
		// Update keeps pointed at the player or at EyeStart.
		Vector3 lookAt = VulnerableObject.transform.TransformDirection(Vector3.forward);
		LaserShot.LookAt(VulnerableObject.transform);
		LaserShot.rigidbody.velocity = lookAt * 100;
		ShakeOn();
		yield return new WaitForSeconds (0.5f);
		ShakeOff();
	}
	
	IEnumerator HugeLaserAttack()
	{
		audio.PlayOneShot(ShootSound);
		Transform LaserShot = (Transform)Instantiate(ProjectileHuge, ProjectileStart.position, Quaternion.identity);
		Physics.IgnoreCollision(LaserShot.gameObject.collider, VulnerableObject.collider);
		// Unlike LaserAttack, the huge shot does not follow the aim and always flies along world
		// +Z at 100 units per second.
		LaserShot.rigidbody.velocity = new Vector3(0, 0, 100);
		ShakeOn();
		yield return new WaitForSeconds (0.5f);
		ShakeOff();
	}
	
	void FlightNoise()
	{
		audio.PlayOneShot(FlightSound);
	}

	void GatherNoise()
	{
		audio.PlayOneShot(GatherSound);
	}
	
	void ShakeOn()
	{
		ShakeNode.SendMessage("NoiseOn");
	}

	void ShakeOff()
	{
		ShakeNode.SendMessage("NoiseOff");
	}
	
}
