/*
 * Runs a boss that idles until something enters its trigger, which activates it and plays its
 * intro. From then on, FixedUpdate turns VulnerableObject toward the player and fires a laser
 * every 201 fixed steps while the time scale is at least 1. StartAttack, TakeDamage, MakeNoise and
 * BossDead are not called within this class. BossDead adds to the persistent kill tally, notifies
 * RunTimeScripts, spawns enlarged debris and destroys the boss.
 */
using UnityEngine;

[System.Serializable]
public class EnemyAI_Alien : MonoBehaviour
{


		public GameObject VulnerableObject;
		public GameObject BossMesh;
		public Transform Projectile;
		public Transform ProjectileStart;
		public Transform EyeStart;
		//DEATH
		public Transform DeathFX;
		public Transform[] DeathObject;				

		//SOUNDS
		public AudioClip IntroSound;	
		public AudioClip MoveSound;
		public AudioClip ShootSound;
		public AudioClip HitSound;
		public AudioClip DeathSound;
		
		//INITIALIZERS
       	int AttackCounter;
		bool Active;
		
		Transform PickUp;
		Transform DebrisObject;
		public static bool isHit;
		GameObject RunTimeScripts;
		//END INITIALIZERS
		
		
		void Start () 
		{				
			// RunTimeScripts stays null if absent; BossDead then skips the achievement check.
			if(GameObject.Find("RunTimeScripts") != null)
			{
				RunTimeScripts = GameObject.Find("RunTimeScripts");
			}
			
			Active = false;

		}
		
		void FixedUpdate()
		{
				// A time scale below 1, such as a pause, stops both the aiming and the attack
				// counter.
				if(Active && Time.timeScale>=1.0)
				{					
						VulnerableObject.transform.LookAt(LevelManager.playerTransform);

						//Ranged attack
						AttackCounter++;	
						if(AttackCounter > 200)
						{
							AttackCounter = 0;
							LaserAttack();
						}			

				}
		}
		
		void OnTriggerEnter()
		{
				if(!Active)
				{
					// Activation happens once; later trigger entries do nothing.
					Active = true;					
					BossMesh.animation.Play("AlienIntro");
					audio.PlayOneShot(IntroSound);
				}
		}
		


		public void StartAttack()
		{
			BossMesh.animation.CrossFade("AlienFlight", 1.0f);
		}

		public void TakeDamage()
		{
			audio.PlayOneShot(HitSound);
		}	
	
				
		
		public void BossDead()
		{
            LevelManager.EnemiesKilled++;
			// The total is kept in PlayerPrefs, so it persists between sessions. GetInt gives 0
			// when the key is absent.
			int totalEnemiesDestroyed = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
			totalEnemiesDestroyed++;
			PlayerPrefs.SetInt("TotalEnemiesDestroyed",totalEnemiesDestroyed);
			if(RunTimeScripts != null) RunTimeScripts.SendMessage("EnemyAchievements");
			audio.PlayOneShot(DeathSound);
			Instantiate(DeathFX,VulnerableObject.transform.position, Quaternion.identity);
			for(int n = 0; n<DeathObject.Length; n++)
			{
				DebrisObject = (Transform) Instantiate(DeathObject[n], ProjectileStart.position, Quaternion.identity);
				float randomX = Random.Range(-1.0f, 1.0f);
				float randomZ = Random.Range(-1.0f, 1.0f);
				DebrisObject.rigidbody.velocity = new Vector3(randomX, 0.5f, randomZ) * 150;
				DebrisObject.rigidbody.angularVelocity = new Vector3(randomX, randomZ, randomX) * 150;
				// Debris is tripled in size to match the boss's scale.
				DebrisObject.localScale*=3;
				Physics.IgnoreCollision(DebrisObject.gameObject.collider, LevelManager.player.collider);
				GameObject.Destroy(DebrisObject.gameObject, 3);
			}				
			Destroy(gameObject);
		}	
		

		
		//RANGED ATTACK
		public void LaserAttack()
		{
			
					audio.PlayOneShot(ShootSound);

					//Fire Bullet
					Transform laser=null;
					laser = (Transform) Instantiate(Projectile, ProjectileStart.position, Quaternion.identity);
					Physics.IgnoreCollision(laser.gameObject.collider, VulnerableObject.collider);
					
					// The laser travels along VulnerableObject's forward axis, which FixedUpdate
					// keeps pointed at the player. LookAt only orients the laser back toward its
					// source.
					Vector3 fwd = VulnerableObject.transform.TransformDirection(Vector3.forward);
					laser.LookAt(VulnerableObject.transform);
					laser.rigidbody.velocity = fwd * 80;

		}
		//END RANGED ATTACK
		
			
		public void MakeNoise()
		{
			audio.PlayOneShot(MoveSound);
		}
		
}
