/*
 * Drives a patrolling ground enemy that stays parked without gravity until ActivateAI starts the
 * physics-step loop. Each step pins it to z 0, clamps its velocity, advances the eye blink, then
 * either counts down a hit stun or pushes it along its patrol. TurnAround coroutines flip
 * direction at the patrol bounds and swap speed, sound and alarm. Collisions decide stomps, side
 * hits on the player, projectile damage and the upside-down flag, and TakeDamage leads to
 * KillEnemy, which scatters coins and debris and destroys the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyAI_Dozer : MonoBehaviour
{
	public float ChargeSpeed = 20;
	public float BackUpSpeed = 20;
	public float HitPoints = 3;
	public int PickUpAmout = 1;
	public float DamageAmount = 0.5f;
	/// <summary>
	/// The right end of the patrol is computed from this once, in Awake, so changing it later has
	/// no effect.
	/// </summary>
	public int PatrolDistance = 80;
	
	//Sound objects below
	public AudioClip HitSound;
	public AudioClip IdleSound;
	public AudioClip ChargeSound;
	
	//Object attachments below
	public Transform SparkFX;
	public Transform PickUp;
	public GameObject EnemyObject;
	public Renderer EnemyRenderer;
	public Renderer AlarmObject;
	public Transform DeathFX;
	public Transform[] DeathObject;
	public Texture[] EyeTextures;
	
	private Transform EnemyTransform;
	private Rigidbody EnemyRigidBody;
	
	/// <summary>
	/// False until ActivateAI runs; before that, FixedUpdate does nothing.
	/// </summary>
	private bool Active = false;
	private string HitAnimation;
	/// <summary>
	/// 1 moves toward larger x and -1 toward smaller x; only TurnAround changes it.
	/// </summary>
	private int MovementDirection = 1;
	private int SuperJumpSpeedModifier = 0;
	private bool TurningAround = false;
	private float SlopeAngle;
	private bool OnGround = false;
	private bool EnemyHit = false;
	private bool PursuitActive = false;
	private int HitCounter = 0;
	private int ShootingCounter = 0;
	
	private float MinX;
	private float MaxX;
	
	private int BlinkCounter = 0;
	private int ChangeInterval = 0;
	private int index = 0;
	private int EyeExpression = 0;
	
	private float Speed;
	private float offsetY;
	
	private bool EnemyDead = false;
	
	private bool UpsideDown = false;
	
	private Transform PowerUp;
	
	private Transform PickUpResource;
	
	private Transform HitSplash;
	private ParticleEmitter HitSplashEmitter;
	
	private Transform DebrisObject;
	
	private GameObject RunTimeScripts;
	
	public void Awake()
	{
		EnemyTransform = gameObject.transform;
		EnemyRigidBody = gameObject.rigidbody;
		
		// Asleep and weightless, the enemy hangs where it was placed until ActivateAI turns
		// gravity on.
		rigidbody.Sleep();
		rigidbody.useGravity = false;
		
		HitSplash = transform.Find("EnemyHitSplash");
		HitSplashEmitter = (ParticleEmitter)HitSplash.GetComponent(typeof(ParticleEmitter));
		
		// The patrol runs rightward from the spawn x, so a spawn x of 10 with PatrolDistance 80
		// covers 10 to 90.
		MinX = EnemyTransform.position.x;
		MaxX = EnemyTransform.position.x + PatrolDistance;
		
		PickUpResource = (Transform)Resources.Load("Objects/Coin", typeof(Transform));
		
		Speed = ChargeSpeed;
		
		if(GameObject.Find("RunTimeScripts") != null)
		{
			RunTimeScripts = GameObject.Find("RunTimeScripts");
		}
	}

	public void FixedUpdate()
	{
		// With a timeScale under 1 the whole step is skipped, which freezes the AI.
		if(Active && Time.timeScale >= 1)
		{
			Vector3 position = transform.position;
			position.z = 0;
			transform.position = position;
			
			Vector3 velocity = EnemyRigidBody.velocity;
			// Each axis is clamped on its own, so a velocity of (250, -300) becomes (200, -200).
			velocity.x = Mathf.Clamp(EnemyRigidBody.velocity.x, -200, 200);
			EnemyRigidBody.velocity = velocity;
			
			velocity = EnemyRigidBody.velocity;
			velocity.y = Mathf.Clamp(EnemyRigidBody.velocity.y, -200, 200);
			EnemyRigidBody.velocity = velocity;
		
			UpdateBlink();
			if(EnemyHit) UpdateHit();
			else
			{
				// While a TurnAround coroutine waits, the enemy is held still, and patrol force is
				// applied only while it is touching something.
				if(TurningAround) EnemyRigidBody.velocity = Vector3.zero;
				else if(OnGround) UpdatePatrol();
				
				// The alarm flashes whenever the enemy heads toward smaller x, whichever speed it
				// uses.
				if(MovementDirection == -1) AnimateAlarm();
			}
		}
	}
	
	public void ActivateAI()
	{
		if(!Active)
		{
			Active = true;
			EnemyRigidBody.useGravity = true;
			// MovementDirection starts at 1, so this first turn sends the enemy toward smaller x
			// at ChargeSpeed after a half-second hold.
			StartCoroutine(TurnAround(false, 0.5f));
			audio.clip = IdleSound;
			audio.Play();
		}
	}
	
	public void UpdatePatrol()
	{
		// Each check also tests the direction, which TurnAround flips at once, so passing a bound
		// starts only one coroutine. Past MaxX it backs up after a 2 second hold; past MinX it
		// charges again after 1 second.
		if(EnemyTransform.position.x > MaxX && MovementDirection == 1) StartCoroutine(TurnAround(true,2));
		if(EnemyTransform.position.x < MinX && MovementDirection == -1) StartCoroutine(TurnAround(false,1));
		
		float t = Time.time;
		// The texture scrolls with the movement: Speed 20, direction 1 and time 3.2 give
		// Repeat(-6.4, 1) = 0.6.
		offsetY = Mathf.Repeat(t * (Speed*-0.1f * MovementDirection), 1);
		EnemyRenderer.materials[3].SetTextureOffset ("_MainTex", new Vector2 (0, offsetY));
		
		// Once UpsideDown is set the push stops, and nothing in this class sets it back to false.
		if(!UpsideDown) EnemyRigidBody.AddForce(Vector3.right * (MovementDirection * Speed));
	}
	
	public IEnumerator TurnAround(bool BackUp, float rechargeTime)
	{
		TurningAround = true;
		EnemyRigidBody.velocity = Vector3.zero;
		
		if(BackUp)
		{
			Speed = BackUpSpeed;
			AlarmObject.audio.Play();
			
			audio.clip = IdleSound;
			audio.Play();
		}
		else
		{
			Speed = ChargeSpeed;
			AlarmObject.audio.Stop();
			ResetAlarm();
			
			audio.clip = ChargeSound;
			audio.Play();
		}
		
		// The direction flips before the wait, so the bound checks in UpdatePatrol stop matching
		// right away.
		MovementDirection *= -1;
		
		yield return new WaitForSeconds(rechargeTime);
		TurningAround = false;
	}
	
	public void AnimateAlarm()
	{
		// lerp runs from 0 to 1 and back each second, fading the alarm between red and blue.
		float lerp = Mathf.PingPong(Time.time, 0.5f) / 0.5f;
	    AlarmObject.material.color = Color.Lerp (Color.red, Color.blue, lerp);
	}
	
	public void ResetAlarm()
	{
		AlarmObject.material.color = Color.blue;
	}
	
	public void UpdateBlink()
    {
    	BlinkCounter++;
    	// ChangeInterval starts at 0, so the first step switches. Integer Random.Range excludes
    	// its maximum, so texture 1 lasts 11 to 20 steps and the EyeExpression texture lasts 41 to
    	// 60 steps.
    	if(BlinkCounter > ChangeInterval)
    	{
	        if(index == 0)
	        {
	            index = 1;
	            EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
	            ChangeInterval = 15 + Random.Range(-5, +5);
	            BlinkCounter = 0;
	        }
	        else if(index == 1)
	        {
	            index = 0;
	            EnemyRenderer.materials[1].mainTexture = EyeTextures[EyeExpression];
	            ChangeInterval = 50 + Random.Range (-10, +10);
	            BlinkCounter = 0;
	        }
    	}
    }
    
    public void TakeDamage(float Amount)
    {
    	// Callers set HitAnimation before calling this. Resetting the counters restarts a stun
    	// that is already running, and the EnemyDead check keeps KillEnemy to a single call.
    	EnemyRigidBody.velocity = Vector3.zero;
    	audio.PlayOneShot(HitSound);
		EnemyObject.animation.Play(HitAnimation);
		HitSplashEmitter.emit = true;
		HitPoints -= Amount;
		
		EnemyHit = true;
		ShootingCounter = 0;
		HitCounter = 0;
		
		EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
		
		EnemyRigidBody.velocity = Vector3.zero;
		
		if(HitPoints <= 0  && !EnemyDead) KillEnemy();
    }
    
    public void UpdateHit()
    {
    	HitCounter++;
    	AnimateAlarm();
    	// The stun lasts 31 physics steps. After that the enemy walks again and the blink cycle
    	// restarts on the normal eye texture.
    	if(HitCounter > 30)
    	{
    		EnemyObject.animation.Play("Walk");
    		HitCounter = 0;
    		EnemyHit = false;
    		HitSplashEmitter.emit = false;
			
			ResetAlarm();
		
			index = 0;
        	EnemyRenderer.materials[1].mainTexture = EyeTextures[EyeExpression];
        	ChangeInterval = 50 + Random.Range (-10, +10);
        	BlinkCounter = 0;
    	}
    }
	
	public void KillEnemy()
	{
		EnemyDead = true;
		// The level counter and the PlayerPrefs total both go up by one; the PlayerPrefs total is
		// kept in stored preferences.
		LevelManager.EnemiesKilled++;
		
		//Total enemies destroyed
		int TotalEnemiesDestroyed = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
		TotalEnemiesDestroyed ++;
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", TotalEnemiesDestroyed);
		if(RunTimeScripts != null) RunTimeScripts.SendMessage("EnemyAchievements");
		
		Vector3 Position = EnemyTransform.position;
		for(int i = 0; i < PickUpAmout; i++)
		{
		PickUp = (Transform)Instantiate(PickUpResource, Position, Quaternion.identity);
		PickUp.audio.Play();
		
		float x = Random.Range(-1.0f,1.0f);
		float y = Random.Range(-1.0f,1.0f);
		// With PickUpAmout 1 and both random values at 0, a coin gets a velocity of (0, 75 ×
		// GravityDirection, 0).
		PickUp.rigidbody.velocity = new Vector3 (y * PickUpAmout * 0.1f, (1.5f + x * 0.5f) * PlayerControl.GravityDirection, 0) * 50;
		PickUp.rigidbody.angularVelocity = new Vector3 (x, y, x) * 50;
		}
		
		for(int i = 0; i < DeathObject.Length; i++)
		{
			DebrisObject = (Transform)Instantiate(DeathObject[i], transform.position, Quaternion.identity);
			
			float x = Random.Range(-1.0f,1.0f);
			float y = Random.Range(-1.0f,1.0f);
			DebrisObject.rigidbody.velocity = new Vector3 (x, 0.5f * PlayerControl.GravityDirection, y) * 150;

			DebrisObject.rigidbody.angularVelocity = new Vector3 (x, y, x) * 150;
			
			// Debris passes through the player and is removed after 3 seconds.
			Physics.IgnoreCollision(DebrisObject.gameObject.collider, LevelManager.player.collider);
		
			Destroy(DebrisObject.gameObject, 3);
		}
		
		Instantiate(DeathFX, transform.position, Quaternion.identity);
		
		Destroy(gameObject);

	}

	
	public void OnCollisionEnter (Collision collision)
	{
		// Only the first contact point is used.
		ContactPoint contact = collision.contacts[0];
		
		// A near-vertical Ground normal sets UpsideDown in two cases: it points down while z is
		// within 1 degree of 0, or it points up while z is near 180.
		if(Mathf.Abs(contact.normal.y) > 0.9f && collision.gameObject.CompareTag("Ground"))
		{
			if(contact.normal.y < 0 && (EnemyTransform.localEulerAngles.z < 1 || EnemyTransform.localEulerAngles.z > 359)) UpsideDown = true;
			
			if(contact.normal.y > 0 && EnemyTransform.localEulerAngles.z < 181 && EnemyTransform.localEulerAngles.z > 179) UpsideDown = true;
		}
		
		if(collision.gameObject.CompareTag("Player"))
		{
			// A normal y of -0.9 with GravityDirection 1 gives 0.9, which is above 0.7, so the hit
			// counts as a stomp. The return skips the projectile checks below.
			if ( -contact.normal.y * PlayerControl.GravityDirection > 0.7f)
			{
				LevelManager.player.SendMessage("PlayerStomp");
				HitAnimation = "Stomp";
    			TakeDamage(PlayerControl.StompDamageAmount);
    			return;
			}
			else
			{
			
				PlayerControl.HitDirection = (int)Mathf.Sign(contact.normal.x);
			
				// The damage is passed as a negative amount. The enemy is then stopped and knocked
				// back along HitDirection and the gravity sign.
				LevelManager.player.SendMessage("TakeDamage", -DamageAmount);
				EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
			
			
				EnemyRigidBody.velocity = Vector3.zero;
				EnemyRigidBody.AddForce(PlayerControl.HitDirection * 200, 300 * PlayerControl.GravityDirection, 0);
			}
		}
		
		if(collision.gameObject.CompareTag("PlayerProjectile"))
			{
				collision.gameObject.SendMessage("ProjectileDeath");
				HitAnimation = "Hit";
				TakeDamage(PlayerControl.GunDamageAmount);
			}
			
		else if(collision.gameObject.CompareTag("BulletBoxProjectile"))
			{
				HitAnimation = "Hit";
				TakeDamage(1);
			}

	}
	
	public void OnCollisionStay ()
	{
		// Any touching collider counts as standing, not only Ground, and that is what lets
		// UpdatePatrol run.
		OnGround = true;
	}
	
public void OnCollisionExit () {
        SuperJumpSpeedModifier = 0;
        OnGround = false;
    }
}
