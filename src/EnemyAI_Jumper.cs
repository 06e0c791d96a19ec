/*
 * Drives a Unity enemy that stays idle until ActivateAI is called. After that, each physics step
 * pins it to z = 0, caps its velocity and then runs either hit recovery or its normal behaviour.
 * Ground enemies hop back and forth across a patrol range. Flyers trail the player at a random
 * side offset and fire projectiles. Collisions with the player and with projectiles go through
 * TakeDamage, which sets EnemyHit to pause normal behaviour until UpdateHit clears it. Once
 * HitPoints reach zero, KillEnemy records the kill, scatters coins and debris and destroys the
 * object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class EnemyAI_Jumper : MonoBehaviour
{

    public bool Flyer;
    public bool Shooter;

    public float Speed;
    public float HitPoints = 3.0f;
    public int PickUpAmout = 1;
    public float DamageAmount = 0.5f;
    public int PatrolDistance = 80;
    /// <summary>
    /// Counted in FixedUpdate steps: UpdateShoot fires when its counter exceeds this value, so 200
    /// means one shot every 201 steps.
    /// </summary>
    public int ShootingFrequency=200;
    public int ProjectileSpeed = 50;
    /// <summary>
    /// Upward force of a normal patrol hop; every third hop uses double this amount.
    /// </summary>
    public int JumpAmount = 300;
 
    public AudioClip HitSound;
    public AudioClip JumpSound;
    public AudioClip FlyingSound;

    public Transform SparkFX;
    public Transform PickUp;

    public GameObject EnemyObject;
    public Renderer EnemyRenderer;
    public Transform Projectile;
    public Transform DeathFX;
    public Transform[] DeathObject;

    public Texture[] EyeTextures;

    private Transform EnemyTransform;
    private Rigidbody EnemyRigidBody;

    private bool Active;
    private String HitAnimation;
    private int SuperJumpSpeedModifier;
    /// <summary>
    /// Stays +1 or -1: TurnAround negates it, and UpdateFlight sets it to Mathf.Sign of a random
    /// integer.
    /// </summary>
    private int MovementDirection = 1;
    private bool TurningAround;
    private Single SlopeAngle;
    private bool OnGround;
    private bool EnemyHit;
    private bool PursuitActive;
    private int HitCounter;
    private int ShootingCounter;

    private Single MinX;
    private Single MaxX; 
    private int BlinkCounter;
    /// <summary>
    /// Starts at 0, so the first blink comes on the first step that UpdateBlink runs.
    /// </summary>
    private int ChangeInterval;
    
    /// <summary>
    /// 0 while the eyes show EyeTextures[EyeExpression], 1 while they show the blink texture
    /// EyeTextures[1].
    /// </summary>
    private int index;
    private int EyeExpression;

    private int FlyerCounter;
    
    private bool EnemyDead;

    private Transform PowerUp;
    private Transform PickUpResource;
    private Transform HitSplash;
    private ParticleEmitter HitSplashEmitter;
    private Transform DebrisObject;

    private Vector3 SmoothVelocity = Vector3.zero;
    /// <summary>
    /// Number of steps the flyer keeps its current offset and side before choosing new ones; the
    /// first change comes after 60 steps.
    /// </summary>
    private int RandomMove = 60;
    private int RandomOffset = 15;


    private int jumpCounter;
    private int jumpType;

    private Single StartingY;

    private GameObject RunTimeScripts;
    
    public virtual void Awake()
    {
        EnemyTransform = this.gameObject.transform;
        EnemyRigidBody = this.gameObject.rigidbody;
        // The body sleeps with gravity off, so the enemy holds its place until ActivateAI turns
        // gravity on for ground enemies.
        rigidbody.Sleep();

        rigidbody.useGravity = false;

        HitSplash = transform.Find("EnemyHitSplash");
        HitSplashEmitter = (ParticleEmitter) HitSplash.GetComponent(typeof(ParticleEmitter));
        // The patrol range runs rightward from the spawn point; for example, spawn x 10 with
        // PatrolDistance 80 gives a range of 10 to 90.
        MinX = EnemyTransform.position.x;
        MaxX = EnemyTransform.position.x + PatrolDistance;
        PickUpResource = (Transform) Resources.Load("Objects/Coin", typeof(Transform));
        // A flyer keeps this height while it follows the player.
        if (Flyer)
            StartingY = transform.position.y;

        // RunTimeScripts stays null when no such object exists, and KillEnemy then skips its
        // message.
        if (GameObject.Find("RunTimeScripts") != null)
            RunTimeScripts = GameObject.Find("RunTimeScripts");
    }

    public virtual void FixedUpdate()
    {
        // Nothing runs while the time scale is below 1, so the enemy freezes while the game is
        // slowed or paused.
        if (Active && Time.timeScale >= 1)
        {
            Vector3 position = transform.position;
            position.z = 0;
            transform.position = position;

            // Each velocity axis is capped at ±200 separately, so no axis can build up past that
            // limit.
            Single clampedX = Mathf.Clamp(EnemyRigidBody.velocity.x, (-200), 200);
            Vector3 velocityX = EnemyRigidBody.velocity;
            velocityX.x = clampedX;
            EnemyRigidBody.velocity = velocityX;


            Single clampedY = Mathf.Clamp(EnemyRigidBody.velocity.y, (-200), 200);
            Vector3 velocityY = EnemyRigidBody.velocity;
            velocityY.y = clampedY;
            EnemyRigidBody.velocity = velocityY;

  
            // While EnemyHit is set, blinking, patrol and flight all stop until UpdateHit ends the
            // recovery.
            if (EnemyHit)
            {
                UpdateHit();
            }
            else
            {
                UpdateBlink();
   
                if (Flyer)
                {
                    UpdateFlight();
                }
                else
                {
                    // OnGround is set only by OnCollisionStay, so hops start only while the body
                    // is touching something.
                    if (!TurningAround && OnGround)
                        UpdatePatrol();

                }
            }        
        }
    }

    public virtual void ActivateAI()
    {
        if(!Active)
        {
            Active = true;
            
            if (!Flyer)
            {
                EnemyRigidBody.useGravity = true;
            }
            else
            {
                EnemyObject.animation.Play("Flyer_Idle");
                audio.clip = FlyingSound;
                audio.Play();
            }
        }
    }
	
    public virtual void Jump()
    {
        // The force is scaled by GravityDirection, so the jump pushes against gravity whichever
        // way gravity points.
        if (!EnemyHit)
            EnemyRigidBody.AddForce(0, (300*PlayerControl.GravityDirection), 0);
    }
  
    public virtual void UpdatePatrol()
    {
        int jumpMultiplier;

        // The direction check stops an enemy that has overshot a bound from being flipped again on
        // every step while it comes back.
        if (EnemyTransform.position.x > MaxX && MovementDirection == 1)
		{
            TurnAround();
		}
		
        if (EnemyTransform.position.x < MinX && MovementDirection == -1)
		{
            TurnAround();
		}

        // Because UpdatePatrol runs only when grounded, a hop comes on the fifth grounded step.
        // jumpType runs 1, 2, then 3, which resets it to 0 with a doubled force. With JumpAmount
        // 300 the hops are 300, 300, 600 and then repeat.
        jumpCounter++;
        if (jumpCounter > 4)
        {
            jumpType++;
            jumpMultiplier = 1;
            if(jumpType>2)
            {
                jumpMultiplier = 2;
                jumpType = 0;
            }

            audio.PlayOneShot(JumpSound);
            rigidbody.AddForce((MovementDirection * Speed), (JumpAmount * jumpMultiplier), 0);
            jumpCounter = 0;

        }
    }

    public virtual void UpdateFlight()
    {
        FlyerCounter++;
        // Integer Random.Range excludes its upper bound, so the next period is 50 to 99 steps and
        // the offset 5 to 39 units.
        if(FlyerCounter > RandomMove)
        {
            RandomMove = UnityEngine.Random.Range(50, 100);
            RandomOffset = UnityEngine.Random.Range(5, 40);
            MovementDirection = UnityEngine.Random.Range(-100, 100);

            MovementDirection = (int) Mathf.Sign(MovementDirection);
            FlyerCounter = 0;
        }

        if (LevelManager.player != null)
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(LevelManager.player.transform.position.x - (RandomOffset * MovementDirection), StartingY, 0), ref SmoothVelocity, 0.5f, 50);

        UpdateShoot();
    }

    public virtual void UpdateShoot()
    {
        ShootingCounter++;
        if(ShootingCounter>ShootingFrequency)
        {
            ShootingCounter = 0;
            Transform shot = null;

            shot=(Transform) GameObject.Instantiate(this.Projectile, transform.position, Quaternion.identity);
            // Shooter shots fly straight at the player at 60 units per second; other shots are
            // lobbed sideways in MovementDirection with an upward force of 400.
            if(Shooter)
            {
                shot.LookAt(LevelManager.player.transform);
                Vector3 direction = shot.TransformDirection(new Vector3(0, 0, 1));

                shot.rigidbody.velocity = direction * 60;
            }
            else
            {
                shot.rigidbody.AddForce((50 * MovementDirection), 400, 0);
            }
            // The shot ignores its own shooter, so it does not hit the enemy as it spawns.
            Physics.IgnoreCollision(shot.gameObject.collider, this.collider);
        }
    }

    public virtual void TurnAround()
    {
        MovementDirection = (MovementDirection * -1);
    }
 
    public virtual void UpdateBlink()
    {

        BlinkCounter++;
        // The eyes close for 10 to 19 steps, then stay open for 40 to 59 steps before the next
        // blink.
        if (BlinkCounter > ChangeInterval)
        {
            if (index == 0)
            {
                index = 1;
                EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
                ChangeInterval = 15 + UnityEngine.Random.Range(-5, 5);
                BlinkCounter = 0;
            }
            else if (index == 1)
            {
                index = 0;
                EnemyRenderer.materials[1].mainTexture = EyeTextures[EyeExpression];
                ChangeInterval = 50 + UnityEngine.Random.Range(-10, 10);
                BlinkCounter = 0;

            }
        }
    }

    public virtual void TakeDamage(Single Amount)
    {
        EnemyRigidBody.velocity = Vector3.zero;
        audio.PlayOneShot(HitSound);
        // HitAnimation is set by OnCollisionEnter just before this call, so it names the animation
        // for the current kind of hit.
        EnemyObject.animation.Play(HitAnimation);
        HitSplashEmitter.emit = true;
        HitPoints -= Amount;
        EnemyHit = true;
        // Resetting ShootingCounter makes a flyer wait a full interval after recovering before it
        // fires again.
        ShootingCounter = 0;
        HitCounter = 0;
        EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
        EnemyRigidBody.velocity = Vector3.zero;
        // The EnemyDead check keeps a second hit from calling KillEnemy again before the object is
        // destroyed.
        if (HitPoints <= 0 && !EnemyDead)
            KillEnemy();
    }

    public virtual void UpdateHit()
    {
        HitCounter++;
        // Recovery lasts 31 steps. It then returns the open-eye texture and restarts the blink
        // timer with a long open period.
        if (HitCounter > 30)
        {
            if (!Flyer)
            {
                EnemyObject.animation.Play("Walk");
            }
            else
            {
                EnemyObject.animation.CrossFade("Flyer_Idle", 0.2f);
            }

            HitCounter = 0;
            EnemyHit = false;
            HitSplashEmitter.emit = false;
            index = 0;
            EnemyRenderer.materials[1].mainTexture = EyeTextures[EyeExpression];

            ChangeInterval = 50 + UnityEngine.Random.Range(-10, 10);
            BlinkCounter = 0;

        }
    }

    public virtual void KillEnemy()
    {
        EnemyDead = true;
        LevelManager.EnemiesKilled++;
        // The lifetime total is kept in PlayerPrefs as a read, increment and write.
        int TotalEnemiesKilled = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
        TotalEnemiesKilled++;
        PlayerPrefs.SetInt("TotalEnemiesDestroyed", TotalEnemiesKilled);

        if (RunTimeScripts != null) RunTimeScripts.SendMessage("EnemyAchievements");


        Vector3 Pos = EnemyTransform.position;
        int i;
        for (i = 0; i < PickUpAmout; i++)
        {
            PickUp = (Transform)GameObject.Instantiate(PickUpResource, Pos, Quaternion.identity);
            PickUp.audio.Play();

            Single randomness = UnityEngine.Random.Range(-1f,1f);
            Single randomness2 = UnityEngine.Random.Range(-1f, 1f);

            // Horizontal spread grows with the coin count: one coin gets up to ±5 speed, ten coins
            // up to ±50. The upward speed of 50 to 100 is scaled by GravityDirection.
            PickUp.rigidbody.velocity = new Vector3(randomness2 * PickUpAmout * 0.1f, (1.5f + randomness * 0.5f)*PlayerControl.GravityDirection, 0) * 50;
            PickUp.rigidbody.angularVelocity = new Vector3(randomness, randomness2, randomness) * 50;
        }

        int debrisIndex;
        // Each debris piece ignores the player's collider and is destroyed after 3 seconds.
        for (debrisIndex = 0; debrisIndex < DeathObject.Length; debrisIndex++)
        {
            DebrisObject = (Transform)GameObject.Instantiate(DeathObject[debrisIndex], transform.position, Quaternion.identity);
            Single randomness = UnityEngine.Random.Range(-1f, 1f);
            Single randomness2 = UnityEngine.Random.Range(-1f, 1f);

            DebrisObject.rigidbody.velocity = new Vector3(randomness, .5f*PlayerControl.GravityDirection, randomness2) * 150;
            DebrisObject.rigidbody.angularVelocity = new Vector3(randomness, randomness2, randomness) * 150;
            Physics.IgnoreCollision(DebrisObject.gameObject.collider, LevelManager.player.collider);
            UnityEngine.Object.Destroy(DebrisObject.gameObject, 3);
        }

        GameObject.Instantiate(DeathFX, transform.position, Quaternion.identity);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        // Only the first contact point decides whether the touch is a stomp or a side hit.
        ContactPoint contact = collision.contacts[0];
        if (collision.gameObject.CompareTag("Player"))
        {
            // A contact whose gravity-adjusted vertical normal is above 0.7 counts as a stomp. The
            // return skips the damage to the player below.
            if ((-contact.normal.y * PlayerControl.GravityDirection) > 0.7f)
            {
                LevelManager.player.SendMessage("PlayerStomp");
                HitAnimation = "Stomp";
                TakeDamage(PlayerControl.StompDamageAmount);
                return;
            }

            // On a side touch, the sign of the contact normal's x sets the player's knockback
            // direction, and DamageAmount is sent as a negative value.
            PlayerControl.HitDirection = (int) Mathf.Sign(contact.normal.x);
            LevelManager.player.SendMessage("TakeDamage", -DamageAmount);
            EnemyRenderer.materials[1].mainTexture = EyeTextures[1];
        }

        if (collision.gameObject.CompareTag("PlayerProjectile"))
        {
            collision.gameObject.SendMessage("ProjectileDeath");
            HitAnimation = "Hit";
            TakeDamage(PlayerControl.GunDamageAmount);
        }
        else if (collision.gameObject.CompareTag("BulletBoxProjectile"))
        {
            HitAnimation = "Hit";
            TakeDamage(1);
        }
        else if (collision.gameObject.CompareTag("Enemy"))
        {
            // Enemies that bump into each other both reverse direction.
            TurnAround();
        }

    }

    public virtual void OnCollisionStay()
    {
        // Any lasting contact sets the flag, including contact with walls or other enemies.
        OnGround = true;
    }

    public virtual void OnCollisionExit()
    {
        SuperJumpSpeedModifier = 0;
        // Any collider leaving clears the flag, and the next OnCollisionStay sets it again if
        // another contact remains.
        OnGround = false;
    }



}
