/*
 * Drives an enemy that stays asleep until ActivateAI is called, then each physics step walks back
 * and forth over a fixed stretch, chases the player once the player passes to its left (for
 * pursuers), and fires on a step counter (for shooters). MovementDirection is shared by patrol,
 * pursuit, turning and shooting, so bullets fly the way the enemy last moved or faced. EnemyHit
 * switches FixedUpdate into a recovery countdown, set by TakeDamage and cleared by UpdateHit.
 * Collisions decide stomps, side hits and projectile damage, and KillEnemy scatters coins and
 * debris before destroying the object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyAI_Officer : MonoBehaviour {
	public bool Patroller;
	public bool Pursuer;
	public bool Shooter;
	public float Speed = 20.0f;
	public float HitPoints = 3.0f;
	public int PickUpAmout = 1;
	public float DamageAmount = 0.5f;
	public int HitDuration = 50;
	public int PatrolDistance = 80;
	public int ShootingFrequency = 200;
	public int ProjectileSpeed = 50;
	public AudioClip HitSound;
	public AudioClip ShootSound;
	public AudioClip JumpSound;
	public Transform SparkFX;
	public Transform PickUp;
	public GameObject EnemyObject;
	public Renderer EnemyRenderer;
	public Renderer AlarmObject;
	public Transform Projectile;
	public Transform DeathFX;
	public Transform[] DeathObject;
	public Texture[] EyeTextures;
	private Transform EnemyTransform;
	private Rigidbody EnemyRigidBody;
	private bool Active;
	private string HitAnimation;
	private int MovementDirection = -1;
	private int SuperJumpSpeedModifier;
	private bool TurningAround;
	private float SlopeAngle;
	private bool OnGround;
	private bool EnemyHit;
	private bool PursuitActive;
	private int HitCounter;
	private int ShootingCounter;
	private float MinX;
	private float MaxX;
	private int BlinkCounter;
	private int ChangeInterval;
	private int index;
	private int EyeExpression;
	private bool EnemyDead;
	private bool UpsideDown;
	private Transform PowerUp;
	private Transform PickUpResource;
	private Transform HitSplash;
	private ParticleEmitter HitSplashEmitter;
	private Transform DebrisObject;
	private GameObject RunTimeScripts;

	public virtual void Awake () {
		EnemyTransform = this.gameObject.transform;
	    EnemyRigidBody = this.gameObject.rigidbody;
		
		// The body stays asleep and without gravity until ActivateAI turns gravity on.
		this.GetComponent<Rigidbody>().Sleep();
		this.GetComponent<Rigidbody>().useGravity = false;
		
		HitSplash = this.transform.Find("EnemyHitSplash");
		HitSplashEmitter = (ParticleEmitter)HitSplash.GetComponent(typeof(ParticleEmitter));
	
		// The patrol runs from the start x to start x plus PatrolDistance; with the default 80 and
		// a start at 10, the range is 10 to 90.
		MinX = EnemyTransform.position.x;
		MaxX = EnemyTransform.position.x + PatrolDistance;
		
		// ShootingFrequency / 2 is integer division before rounding, so 200 gives 100 and 201 also
		// gives 100; the first shot comes about halfway through a normal interval.
		ShootingCounter = Mathf.RoundToInt(ShootingFrequency / 2);
			
		// This coin resource, not the inspector PickUp, is what KillEnemy spawns.
		PickUpResource = (Transform)Resources.Load("Objects/Coin", typeof(Transform));
		
		if (GameObject.Find("RunTimeScripts") != null) RunTimeScripts = GameObject.Find("RunTimeScripts");

		// The looping alarm sound plays once pursuit starts.
		AlarmObject.GetComponent<Renderer>().audio.loop = true;
	}

	public virtual void FixedUpdate () {
		// Nothing runs before activation or while time is slowed or paused.
		if (Active == false || Time.timeScale < 1) return;

		//----keep us on the Z axis---
		Vector3 ZPosition = transform.position;
		ZPosition.z = 0;
		transform.position = ZPosition;

		//---limit our velocity---
		Vector3 ClampedVelocity = EnemyRigidBody.velocity;
		// Each velocity axis is held to -200..200.
		ClampedVelocity.x = Mathf.Clamp(ClampedVelocity.x, -200, 200);
		ClampedVelocity.y = Mathf.Clamp(ClampedVelocity.y, -200, 200);
		EnemyRigidBody.velocity = ClampedVelocity;
		
		// While hit, only the recovery countdown runs; patrol, pursuit, blinking and shooting all
		// wait.
		if (EnemyHit == true) {UpdateHit();}
		else {
			UpdateBlink();
			// Patrol is skipped during the half second of TurnAround and while airborne.
			if (Patroller == true && TurningAround == false && OnGround == true) UpdatePatrol();
			
			if (Pursuer == true) {
				// This switch happens once, since PursuitActive is never cleared here: with the
				// defaults, Speed goes from 20 to 30 and ProjectileSpeed from 50 to 75.
				if (PursuitActive == false && LevelManager.playerTransform.position.x < EnemyTransform.position.x) {
					Patroller = false;
					PursuitActive = true;
					
					ProjectileSpeed = (int)(ProjectileSpeed * 1.5f);
					Speed = Speed*1.5f;
					
					EyeExpression = 2;
					EnemyRenderer.materials[1].mainTexture = EyeTextures[EyeExpression];
					
					AlarmObject.GetComponent<Renderer>().audio.Play();
				}
				
				if (PursuitActive == true) {
					UpdatePursuit();
				}
			}
			
			if (Shooter == true) {
				if (Pursuer == true) {
					// A pursuer shoots only after its pursuit has begun.
					if (PursuitActive == true) UpdateShoot();
				}
				else {
					UpdateShoot();
				}
			}
		}
	}

	public virtual void ActivateAI () {
		if (!Active) {
			Active = true;
			EnemyRigidBody.useGravity = true;
			// MovementDirection starts at -1, so this first turn makes the enemy jump and head
			// right toward MaxX.
			StartCoroutine(TurnAround(true));
			
			EnemyObject.GetComponent<Animation>().Play("Walk");
		}
	}

	public virtual void Jump () {
		// A jump is ignored while the enemy is recovering from a hit.
		if (EnemyHit == false) {
			EnemyRigidBody.velocity = Vector3.zero;
			EnemyRigidBody.AddForce(0, 300 * PlayerControl.GravityDirection, 0);
			this.GetComponent<AudioSource>().PlayOneShot(JumpSound);
		}
	}

	public virtual void UpdateShoot () {
		ShootingCounter++;
		if (ShootingCounter > ShootingFrequency) {	
			// A non-pursuer faces the player before firing: 90 + 1 * 90 gives 180 degrees for
			// facing right, and 90 - 90 gives 0 for facing left.
			if (Pursuer == false) {
				MovementDirection = 1;
				if (LevelManager.playerTransform.position.x < EnemyTransform.position.x)
					MovementDirection = -1;
			
				int NewRotation = Mathf.RoundToInt(90 + MovementDirection * 90);
				Vector3 CurrentRotation = EnemyObject.transform.localEulerAngles;
				CurrentRotation.y = NewRotation;
				EnemyObject.transform.localEulerAngles = CurrentRotation;
			}
			
			Shoot();
		}
	}

	public virtual void Shoot () {
		this.GetComponent<AudioSource>().PlayOneShot(ShootSound);
		ShootingCounter = 0;
		
		Transform Bullet = null;

		Bullet = (Transform)Instantiate(Projectile, this.transform.position, Quaternion.identity);
		// The bullet travels only along x; for example, a direction of -1 at speed 50 gives a
		// velocity of -50.
		Bullet.GetComponent<Rigidbody>().velocity = Vector3.right * MovementDirection * ProjectileSpeed;
		Physics.IgnoreCollision(Bullet.gameObject.collider, this.GetComponent<Collider>());
	}

	public virtual void UpdatePatrol () {
		// The direction test stops a second turn while the enemy is still past the bound but
		// already heading back.
		if ((EnemyTransform.position.x > MaxX) && (MovementDirection == 1)){
			StartCoroutine(TurnAround(true));
		}
		if ((EnemyTransform.position.x < MinX) && (MovementDirection == -1)){
			StartCoroutine(TurnAround(true));
		}	

		// The force grows by SuperJumpSpeedModifier, which OnCollisionExit resets.
		if (UpsideDown == false) {
			this.GetComponent<Rigidbody>().AddForce(Vector3.right * MovementDirection * (Speed + SuperJumpSpeedModifier));
		}
	}

	public virtual void UpdatePursuit () {
		AnimateAlarm();
		
		MovementDirection = 1;
		if (LevelManager.playerTransform.position.x < EnemyTransform.position.x)
			MovementDirection = -1;			

		if (UpsideDown == false) EnemyRigidBody.AddForce(Vector3.right * MovementDirection * (Speed + SuperJumpSpeedModifier));
		
		// Unlike UpdateShoot and TurnAround, this turns the whole transform, easing toward 0
		// degrees when moving right or -180 when moving left, at a rate of deltaTime times 7.5 per
		// step.
		float NewRotation = Mathf.LerpAngle(EnemyTransform.localEulerAngles.y, 90 * MovementDirection - 90, Time.deltaTime * 7.5f);
		Vector3 CurrentRotation = EnemyTransform.localEulerAngles;
		CurrentRotation.y = NewRotation;
		EnemyTransform.localEulerAngles = CurrentRotation;
	}

	public virtual void AnimateAlarm () {
		// PingPong over 0.2 seconds, divided by 0.2, gives a value from 0 to 1, so the colour
		// swings between red and blue every 0.4 seconds.
		float LerpValue = Mathf.PingPong(Time.time, 0.2f)/ 0.2f;
		AlarmObject.GetComponent<Renderer>().material.color = Color.Lerp(Color.red, Color.blue, LerpValue);
	}

	public virtual IEnumerator TurnAround (bool ShouldJump) {
		// While TurningAround is true, FixedUpdate skips UpdatePatrol, which keeps the bounds
		// check from starting another turn.
		TurningAround = true;
		
		this.GetComponent<Rigidbody>().velocity = Vector3.zero;
		if (ShouldJump == true) Jump();
		
		MovementDirection *= -1;
		int NewRotation = Mathf.RoundToInt(90 + MovementDirection * 90);
		Vector3 CurrentRotation = EnemyObject.transform.localEulerAngles;
		
		CurrentRotation.y = NewRotation;
		EnemyObject.transform.localEulerAngles = CurrentRotation;
		
		yield return new WaitForSeconds(.5f);
		
		TurningAround = false;
	}

	public virtual void EnterSuperJump (int SpeedAmount) {
		// The bonus applies only when the sign of SpeedAmount matches the current direction; for
		// example, at -1, an amount of -40 gives a modifier of 40, while +40 is ignored.
		if (MovementDirection == Mathf.Sign(SpeedAmount)) {
			SuperJumpSpeedModifier = Mathf.Abs(SpeedAmount);
		}
	}

	public virtual void ResetAlarm () {
		AlarmObject.GetComponent<Renderer>().material.color = Color.blue;
	}

	public virtual void UpdateBlink () {
		BlinkCounter++;	
		
		// ChangeInterval starts at 0, so the first blink comes on the first step; Random.Range
		// with integers excludes the upper bound, so the closed-eye time is 10–19 steps and the
		// open time is 40–59.
		if (BlinkCounter > ChangeInterval) {
			if (index == 0) {
				index = 1;
				EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
				ChangeInterval = Mathf.RoundToInt(15 + Random.Range(-5, 5));
				BlinkCounter = 0;
			}
			else if (index == 1) {
				index = 0;
				// Opening the eyes restores the current expression, so a pursuer keeps texture 2.
				EnemyRenderer.materials[1].mainTexture = EyeTextures[EyeExpression];
				ChangeInterval = Mathf.RoundToInt(50 + Random.Range(-10, 10));
				BlinkCounter = 0;
			}
		}
	}

	public virtual void TakeDamage (float Amount) {
		EnemyRigidBody.velocity = Vector3.zero;
		
		this.GetComponent<AudioSource>().PlayOneShot(HitSound);
		EnemyObject.GetComponent<Animation>().Play(HitAnimation);
		
		HitSplashEmitter.emit = true;
		
		// The stomp, gun, bullet-box and enemy damage values come from callers; HitPoints can go
		// below zero.
		HitPoints -= Amount;
		
		EnemyHit = true;
		ShootingCounter = 0;
		HitCounter = 0;
		EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
		
		EnemyRigidBody.velocity = Vector3.zero;
		
		// EnemyDead keeps a second hit in the same frame from counting a kill twice.
		if (HitPoints <= 0 && EnemyDead == false) KillEnemy();
	}

	public virtual void UpdateHit () {
		HitCounter++;
		AnimateAlarm();
		
		// With HitDuration 50, recovery comes on the 51st step after the hit.
		if (HitCounter > HitDuration) {
			EnemyObject.GetComponent<Animation>().Play("Walk");
			HitCounter = 0;
			ShootingCounter = 0;
			EnemyHit = false;
			
			//---turn off hit splash---
			HitSplashEmitter.emit = false;
			
			//---turn off the alarm bar---
			ResetAlarm();
			
			//---set eye blinks back to default---
			index = 0;
			EnemyRenderer.materials[1].mainTexture = EyeTextures[EyeExpression];
			ChangeInterval = Mathf.RoundToInt(50 + Random.Range(-10, 10));
			BlinkCounter = 0;
			
			// On recovery a shooter fires at once in the direction it last faced.
			if (Shooter) Shoot();
		}
	}

	public virtual void KillEnemy () {
		EnemyDead = true;
		// Kills are counted both for this level and in the saved lifetime total.
		LevelManager.EnemiesKilled  = (LevelManager.EnemiesKilled + 1);
		
		//---let the achievement manager know we killed another enemy by updating the PlayerPref---
		int totalKills = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
		totalKills = totalKills + 1;
		PlayerPrefs.SetInt("TotalEnemiesDestroyed", totalKills);

		// Skipped if no object named RunTimeScripts was found in Awake.
		if (RunTimeScripts != null) RunTimeScripts.SendMessage("EnemyAchievements");

		Vector3 spawnPosition = EnemyTransform.position;
		
		//---instantiate each pickup---
		for (int k = 0; k < PickUpAmout; k++) {
			// The PickUp field is overwritten with each new coin instance.
			this.PickUp = (Transform)Instantiate(PickUpResource, spawnPosition, Quaternion.identity);
			this.PickUp.audio.Play();
			
			float RandomX = Random.Range(-1.0f, 1.0f);
			float RandomY = Random.Range(-1.0f, 1.0f);
			
			// Coins burst along the gravity direction at 50–100 units, with a sideways spread of
			// up to ±5 units per coin in PickUpAmout; for example, 2 coins give up to ±10.
			this.PickUp.rigidbody.velocity = new Vector3(RandomY * PickUpAmout * 0.1f, (1.5f + RandomX * .5f)* PlayerControl.GravityDirection, 0) * 50;
			this.PickUp.rigidbody.angularVelocity = new Vector3(RandomX, RandomY, RandomX) * 50;
		}
		
		int i = 0;
		while (i < DeathObject.Length) {		
			DebrisObject = (Transform)Instantiate(DeathObject[i], this.transform.position, Quaternion.identity);
			float RandomX = Random.Range(-1.0f, 1.0f);
			float RandomY = Random.Range(-1.0f, 1.0f);
			
			// Debris flies at up to 150 units on x and z and at 75 along gravity, passes through
			// the player, and is removed after 3 seconds.
			DebrisObject.rigidbody.velocity = new Vector3(RandomX, .5f * PlayerControl.GravityDirection, RandomY) * 150;
			DebrisObject.rigidbody.angularVelocity = new Vector3(RandomX, RandomY, RandomX) * 150;
			Physics.IgnoreCollision(DebrisObject.gameObject.collider, LevelManager.player.collider);
			
			Destroy(DebrisObject.gameObject, 3);
			i++;		
		}
		
		Instantiate(DeathFX, this.transform.position, Quaternion.identity);
		Destroy(this.gameObject);
	}

	public virtual void OnCollisionEnter (Collision collision) {
		// Only the first contact point is examined.
		ContactPoint contact = collision.contacts[0];
		if ((Mathf.Abs(contact.normal.y) > .9f) && (collision.gameObject.CompareTag("Ground"))) {
			// A ground normal pointing down while the enemy sits upright (z near 0), or pointing
			// up while it is rolled near 180, marks it upside down, which stops the movement force
			// in patrol and pursuit.
			if (contact.normal.y < 0) {
				if (this.EnemyTransform.localEulerAngles.z < 1 || this.EnemyTransform.localEulerAngles.z > 359)
					UpsideDown = true;
			}
			if (contact.normal.y > 0) {
				if (this.EnemyTransform.localEulerAngles.z < 181 && this.EnemyTransform.localEulerAngles.z > 179)
					UpsideDown = true;
			}
		}

		if (collision.gameObject.CompareTag("Player")) {
			// A stomp needs the contact normal, flipped by the gravity direction, to exceed 0.7;
			// with normal gravity (1), a normal y of -0.8 gives 0.8 and counts as a stomp.
			if (-contact.normal.y * PlayerControl.GravityDirection > .7f) {
				LevelManager.player.SendMessage("PlayerStomp");
				HitAnimation = "Stomp";
				TakeDamage(PlayerControl.StompDamageAmount);
		
			}
			else {
				// On a side hit the player is damaged and the enemy is knocked 200 units sideways
				// along the sign of the normal's x and 300 units along gravity.
				PlayerControl.HitDirection = (int)Mathf.Sign(contact.normal.x);
				
				LevelManager.player.SendMessage("TakeDamage", -DamageAmount);
				EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
				EnemyRigidBody.velocity = Vector3.zero;
				EnemyRigidBody.AddForce(PlayerControl.HitDirection * 200, 300 * PlayerControl.GravityDirection, 0);
			}
		}
		
		// These checks run after the player check, so a player collision falls through all of
		// them.
		if (collision.gameObject.CompareTag("PlayerProjectile")) {
			collision.gameObject.SendMessage("ProjectileDeath");
			HitAnimation = "Hit";
				
			TakeDamage(PlayerControl.GunDamageAmount);
		}
		else if (collision.gameObject.CompareTag("BulletBoxProjectile")) {
			HitAnimation = "Hit";
			TakeDamage(1);
		}
		else if (collision.gameObject.CompareTag("Enemy")) {
			// Touching another enemy turns this one around without a jump.
			StartCoroutine(TurnAround(false));
		}
	}

	public virtual void OnCollisionStay () {
		// Any ongoing contact counts as ground, not just objects tagged Ground.
		OnGround = true;
	}

	public virtual void OnCollisionExit () {
		SuperJumpSpeedModifier = 0;
		OnGround = false;
	}

	public virtual void Main () {
	}
}
