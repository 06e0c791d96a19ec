/*
 * Drives a ground enemy that waits, frozen, until ActivateAI is called, then runs its logic in
 * each physics step. FixedUpdate keeps the enemy on the z = 0 plane, clamps its velocity and
 * blinks its eyes. It then either counts down the hit state that TakeDamage starts, or, while the
 * enemy is grounded and not turning, pushes it between its spawn x and PatrolDistance to the
 * right. OnCollisionEnter sorts contacts: a stomp or a projectile calls TakeDamage, a side touch
 * hurts the player, and another enemy makes it turn around. When hit points reach zero, KillEnemy
 * counts the kill, scatters coins and debris and destroys the enemy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyAI_Welder : MonoBehaviour {

	//Object speed	
	public float Speed = 20;
	/// <summary>
	/// Lowered by each TakeDamage amount; KillEnemy runs once this reaches zero or below, e.g. 3
	/// takes three BulletBox hits of 1.
	/// </summary>
	public float HitPoints = 3;
	public int PickUpAmout = 1;
	public float DamageAmount = 0.5f;
	/// <summary>
	/// Counted in FixedUpdate steps, not seconds.
	/// </summary>
	public int HitDuration = 50;
	public int PatrolDistance = 80;
	/// <summary>
	/// When set, Unity gravity stays off, an upward force of 30 replaces it while airborne, and
	/// jumps push downward.
	/// </summary>
	public bool UseReverseGravity = false;
	public AudioClip HitSound;
	public AudioClip JumpSound;
	public Transform SparkFX;
	public Transform PickUp;
	public GameObject EnemyObject;
	
	public Renderer EnemyRenderer;
	public Renderer AlarmObject;
	public Transform DeathFX;
	public Transform[] DeathObject;
	/// <summary>
	/// Index 1 is the blink texture; EyeExpression picks the open-eye texture.
	/// </summary>
	public Texture[] EyeTextures;
	private Transform EnemyTransform;
	private Rigidbody EnemyRigidBody;
	private bool Active = false;
	private string HitAnimation;
	private int SuperJumpSpeedModifier = 0;
	/// <summary>
	/// Starts at -1, but the TurnAround in ActivateAI flips it to 1, so patrol begins heading right
	/// toward MaxX.
	/// </summary>
	private int MovementDirection = -1;
	private bool TurningAround = false;
	private float SlopeAngle;
	private bool	OnGround = false;
	private bool EnemyHit = false;
	private bool PursuitActive = false;
	private int HitCounter = 0;
	private int ShootingCounter = 0;
	private float MinX;//left extremes
	private float MaxX;//right extremes
	private int BlinkCounter = 0;
	private int ChangeInterval = 0;
	private int index = 0;
	private int EyeExpression = 0;
	private bool EnemyDead = false;
	private bool UpsideDown = false;
	private Transform PowerUp;
	private Transform PickUpResource;
	private Transform HitSplash;
	private ParticleEmitter	HitSplashEmitter;
	private Transform DebrisObject;
	private GameObject RunTimeScripts;


	public void Awake ()
	{
		EnemyTransform = gameObject.transform;
		EnemyRigidBody = gameObject.rigidbody;
		// Sleeping with gravity off keeps the enemy hanging still until ActivateAI.
		rigidbody.Sleep();
		rigidbody.useGravity = false;
		HitSplash					= transform.Find("EnemyHitSplash");
		HitSplashEmitter		= (ParticleEmitter)HitSplash.GetComponent(typeof(ParticleEmitter));
		MinX = EnemyTransform.position.x;
		MaxX = EnemyTransform.position.x + PatrolDistance;
		// Loaded once here and instanced per coin in KillEnemy.
		PickUpResource = (Transform)Resources.Load("Objects/Coin",typeof(Transform));
		if (GameObject.Find("RunTimeScripts") != null) RunTimeScripts = GameObject.Find("RunTimeScripts");
	}
	
	public void FixedUpdate ()
	{
		// Logic is frozen whenever time runs slower than normal, including a pause at timeScale 0.
		if (Active && (Time.timeScale >= 1))
		{
			Vector3 position = transform.position;
			position.z = 0;
			transform.position = position;
			Vector3 velocity = EnemyRigidBody.velocity;
			// Each axis is clamped to ±200 in turn; velocity is read back between the steps so the
			// y clamp keeps the x result.
			velocity.x = Mathf.Clamp(EnemyRigidBody.velocity.x, -200, 200);
			EnemyRigidBody.velocity = velocity;
			velocity = EnemyRigidBody.velocity;
			velocity.y = Mathf.Clamp(EnemyRigidBody.velocity.y, -200, 200);
			EnemyRigidBody.velocity = velocity;
			if (UseReverseGravity && !OnGround) rigidbody.AddForce(Vector3.up * 30);
			UpdateBlink();
			// The hit state takes priority, so a hit enemy gets no patrol force until UpdateHit
			// ends it.
			if (EnemyHit) UpdateHit();
			else if (!TurningAround && OnGround) UpdatePatrol();
		}
	}
	
	public void ActivateAI ()
	{
		if (!Active)
		{
			Active = true;
			StartCoroutine(TurnAround(true));		
			if (!UseReverseGravity) EnemyRigidBody.useGravity = true;
			EnemyObject.animation.Play("Walk");
		}
	}
	
	public void Jump ()
	{
		if (!EnemyHit)
		{
			// The force is scaled by PlayerControl.GravityDirection so the jump leads away from
			// the current floor.
			if (!UseReverseGravity) EnemyRigidBody.AddForce(0,300 * PlayerControl.GravityDirection,0);
			else 							EnemyRigidBody.AddForce(0,-300,0);
			audio.PlayOneShot(JumpSound);
		}
	}
	
	public void UpdatePatrol ()
	{
		// The direction test fires the turn only once per boundary: at x = MaxX + 2 heading 1, the
		// turn sets -1, and the next step skips even though x is still past MaxX.
		if (EnemyTransform.position.x > MaxX	&& MovementDirection ==  1) StartCoroutine(TurnAround(true));
		if (EnemyTransform.position.x < MinX	&& MovementDirection == -1) StartCoroutine(TurnAround(true));
		// UpsideDown stops all propulsion; no code here sets it back to false.
		if (!UpsideDown) rigidbody.AddForce(Vector3.right * (MovementDirection * (Speed + SuperJumpSpeedModifier)));
	}	
	
	public void AnimateAlarm ()
	{
		// PingPong over 0.2 gives t rising from 0 to 1 and back, so the alarm cycles red to blue
		// and back every 0.4 s.
		float t = Mathf.PingPong(Time.time, 0.2f) / 0.2f;
		AlarmObject.material.color = Color.Lerp(Color.red, Color.blue, t);
	}
	
	public void ResetAlarm ()
	{
		AlarmObject.material.color = Color.blue;
	}	
	
	/// <summary>
	/// Stops the body, may jump, flips direction, sets the facing yaw and blocks patrol for 0.5 s
	/// through TurningAround.
	/// </summary>
	public IEnumerator TurnAround (bool ShouldJump)
	{
		TurningAround = true;
		EnemyRigidBody.velocity = Vector3.zero;
		if (ShouldJump) Jump();
		MovementDirection *= -1;
		if (!UseReverseGravity)
		{
			if (MovementDirection == 1)
			{
				// With GravityDirection -1 the yaws become -150 and -30, which mirrors the facing
				// for flipped gravity.
				int Heading = 150 * PlayerControl.GravityDirection;
				Vector3 temp = EnemyObject.transform.localEulerAngles;
				temp.y = Heading;
				EnemyObject.transform.localEulerAngles = temp;
			}
			else
			{
				int Heading = 30 * PlayerControl.GravityDirection;
				Vector3 temp = EnemyObject.transform.localEulerAngles;
				temp.y = Heading;
				EnemyObject.transform.localEulerAngles = temp;			
			}
		}
		else
		{
			if (MovementDirection == 1)
			{
				int Heading = 210;
				Vector3 temp = EnemyObject.transform.localEulerAngles;
				temp.y = Heading;
				EnemyObject.transform.localEulerAngles = temp;
			}
			else
			{
				int Heading = 330;
				Vector3 temp = EnemyObject.transform.localEulerAngles;
				temp.y = Heading;
				EnemyObject.transform.localEulerAngles = temp;			
			}			
		}
		yield return new WaitForSeconds(0.5f);
		TurningAround = false;
	}

	/// <summary>
	/// Closed eyes last 10–19 steps and open eyes 40–59 steps, since the int Random.Range excludes
	/// its upper bound.
	/// </summary>
	public void UpdateBlink ()
	{
		BlinkCounter++;
		if (BlinkCounter > ChangeInterval)
		{
			if (index == 0)
			{
				index = 1;
				EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
				ChangeInterval = 15 + Random.Range(-5,5);
				BlinkCounter = 0;					
			}
			else if (index == 1)
			{
				index = 0;
				EnemyRenderer.materials[1].mainTexture = EyeTextures[EyeExpression];
				ChangeInterval = 50 + Random.Range(-10,10);
				BlinkCounter = 0;
			}
		}		
	}

	/// <summary>
	/// HitCounter is reset, so a new hit restarts the full HitDuration; EnemyDead makes sure
	/// KillEnemy runs only once.
	/// </summary>
	public void TakeDamage(float Amount)
	{
		EnemyRigidBody.velocity = Vector3.zero;
		audio.PlayOneShot(HitSound);
		EnemyObject.animation.Play(HitAnimation);
		HitSplashEmitter.emit = true;
		HitPoints -= Amount;
		EnemyHit = true;
		ShootingCounter = 0;
		HitCounter	= 0;
		EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
		EnemyRigidBody.velocity = Vector3.zero;
		if (HitPoints <= 0 && !EnemyDead) KillEnemy(); 
	}
	
	
	/// <summary>
	/// After HitDuration + 1 steps this restores walking, the splash, the alarm colour and open
	/// eyes, and starts a fresh open-eye interval.
	/// </summary>
	public void UpdateHit ()
	{
		HitCounter++;
		AnimateAlarm();
		if (HitCounter > HitDuration)	
		{
			EnemyObject.animation.Play("Walk");
			HitCounter	= 0;
			EnemyHit	= false;
			HitSplashEmitter.emit = false;
			ResetAlarm();
			index = 0;
			EnemyRenderer.materials[1].mainTexture = EyeTextures[EyeExpression];
			ChangeInterval = 50 + Random.Range(-10,10);
			BlinkCounter = 0;
		}
	}
	
	public void KillEnemy()
	{
			EnemyDead = true;
			LevelManager.EnemiesKilled += 1;
			// GetInt returns 0 when the key is missing, so the first kill stores 1.
			int TempEnemiesDestroyed = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
			TempEnemiesDestroyed++;
			PlayerPrefs.SetInt("TotalEnemiesDestroyed", TempEnemiesDestroyed);
			if (RunTimeScripts != null) RunTimeScripts.SendMessage("EnemyAchievements");		
			Vector3 spawnPosition = EnemyTransform.position;
			for (int i = 0 ; i < PickUpAmout ; i++) 
			{
				PickUp = (Transform)Instantiate(PickUpResource, spawnPosition, Quaternion.identity); 
				PickUp.audio.Play();
				float rnd = Random.Range (-1.0f, 1.0f);
				float rnd2 = Random.Range (-1.0f, 1.0f);
				// With PickUpAmout 1, rnd 0, rnd2 0.5 and GravityDirection 1, the coin gets (0.05,
				// 1.5, 0) * 50 = (2.5, 75, 0); the sideways spread grows with the coin count.
				PickUp.rigidbody.velocity = new Vector3 (rnd2 * PickUpAmout * 0.1f, (1.5f + rnd * 0.5f) * PlayerControl.GravityDirection, 0) * 50;
				PickUp.rigidbody.angularVelocity = new Vector3 (rnd, rnd2, rnd) * 50;
			}
			for (int j = 0; j < DeathObject.Length; j++)
			{
				DebrisObject = (Transform)Instantiate(DeathObject[j], transform.position,  Quaternion.identity);		
				float rnd = Random.Range(-1f, 1f);
				float rnd2 = Random.Range(-1f, 1f);
				DebrisObject.rigidbody.velocity	=	new Vector3(rnd, 0.5f * PlayerControl.GravityDirection, rnd2) * 150;
				DebrisObject.rigidbody.angularVelocity = new Vector3(rnd, rnd2, rnd) * 150;	
				   
				// Debris passes through the player and is removed after 3 s.
				Physics.IgnoreCollision(DebrisObject.gameObject.collider,LevelManager.player.collider);
				Destroy(DebrisObject.gameObject, 3);
			}
			Instantiate(DeathFX, transform.position, Quaternion.identity);
			Destroy(gameObject);

	}
	
	public void OnCollisionEnter (Collision collision)
	{	
		// Only the first contact point is used.
		ContactPoint contact = collision.contacts[0];
		if (Mathf.Abs(contact.normal.y) > 0.9f)
			if (collision.gameObject.CompareTag("Ground"))
			{ 
				// A flat ground contact whose normal sign does not match the body's roll (z near 0
				// or near 180) marks the enemy UpsideDown.
				if (contact.normal.y < 0)
					if (EnemyTransform.localEulerAngles.z > 359	|| EnemyTransform.localEulerAngles.z < 1)UpsideDown = true;
				if (contact.normal.y > 0)
					if (EnemyTransform.localEulerAngles.z > 179	&& EnemyTransform.localEulerAngles.z < 181)	UpsideDown = true;
			}
		
		if (collision.gameObject.CompareTag("Player"))
		{
			// A stomp needs the normal, after gravity correction, within about 45° of vertical
			// (above 0.7); any other player contact damages the player, with HitDirection taken
			// from the sign of the normal's x.
			if (-contact.normal.y * PlayerControl.GravityDirection > 0.7f)
			{
				LevelManager.player.SendMessage("PlayerStomp");
				HitAnimation				= "Stomp";
				TakeDamage(PlayerControl.StompDamageAmount);
			}
			else 
			{
				PlayerControl.HitDirection = (int)Mathf.Sign(contact.normal.x);
				LevelManager.player.SendMessage("TakeDamage",-DamageAmount);
				EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
			}
		}
		if (collision.gameObject.CompareTag("PlayerProjectile"))
		{
			collision.gameObject.SendMessage("ProjectileDeath");
			HitAnimation				= "Hit";
			TakeDamage(PlayerControl.GunDamageAmount);
		}
		else if (collision.gameObject.CompareTag("BulletBoxProjectile"))
		{
			HitAnimation				= "Hit";
			TakeDamage(1);
		}
		else if (collision.gameObject.CompareTag("Enemy"))
			StartCoroutine(TurnAround(false));	
	}
	
	public void OnCollisionStay ()
	{
		OnGround = true;
	}
	
	public void OnCollisionExit ()
	{
		SuperJumpSpeedModifier = 0;
		OnGround = false;
	}
	
}
