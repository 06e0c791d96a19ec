/*
 * Drives a physics-based enemy once the player is within 150 units: each Update pins it to the z =
 * 0 plane, applies forces chosen by its behaviour flags and turns it to face movementDirection.
 * Collision callbacks feed state back into Update. Ground contacts set onGround and
 * activePlatform, walls and other enemies can reverse movementDirection, and stomps or player
 * projectiles lower hitPoints and set isHit. While isHit is set, walking and jumping pause until
 * UpdateHit clears it. gravityDirection is refreshed each in-range Update and used by collisions
 * and spawns; it is 1 under normal downward gravity and -1 when gravity is flipped.
 */
using UnityEngine;
[System.Serializable]
public class EnemyAI : MonoBehaviour	
	{	
		
		//MOVEMENT
		public float speed = 0.1f;		
		public int hitPoints = 1;
		public bool pingPong = false;
		public bool jumper = false;
		public bool crawler = false;
		public bool shooter = false;
		public bool flyer = false;
		public int movementDirection = 1;
		public bool freezeEnemy = false;
		public bool KillOnLoad = false;
		//MOVEMENT	
		
		
		//EFFECTS
		public Transform SparkFX;
		public Transform PickUp;
		public int PickUpAmout = 1;
		public bool Sheilded = false;
		public float SheildHeight = 0.0f;
		public Transform DeathFX;
		public Transform HitSplash;
		public GameObject EnemyObject;
		public Transform[] DeathObject;
		public Transform Projectile;
		public int ShootingFrequency = 200;
		//EFFECTS
		
		//SOUNDS
		public AudioClip HitSound;
		//SOUNDS
				
		//INITIALIZER
		
		bool hitPlayer;
		bool onGround;
		int jumpCounter;
		int jumpType;
		bool isHit;
		int hitCounter;
		GameObject activePlatform;
		
		int ShootingCounter; 
		
		int FlyerCounter;
       
		Transform spawnedPickUp;
		
		Transform debrisObject;
		
		int gravityDirection;
		float r; 	
		//INITIALIZER
		
		
		
		//INITIALIZE VALUES FOR ENEMY
	    void Awake() 
		{
			// The body starts asleep with gravity off, so it hangs in place until the player comes
			// in range; only non-crawlers turn gravity on later in Update.
			rigidbody.Sleep();
			rigidbody.useGravity = false;			
		}
		
		
		
		//UPDATE
		void Update()
		{
			//Checks to see if enemy is hit or otherwise disabled, and stops further operations if so
			if(freezeEnemy){return;}			

			//if enemy is close to player, operate 
			float dist = Vector3.Distance(LevelManager.player.transform.position, transform.position);
			// Outside this range nothing below runs, including hit recovery, shooting and flyer
			// counters, so all of them pause while the player is far away.
			if(dist <= 150)
			{			
			
				
				//CONTROL FOR Y-AXIS GRAVITY			
				gravityDirection = (int) - (Mathf.Sign(Physics.gravity.y));			
								
				//CHECKS TO SEE IF ENEMY IS HIT, STORES VALUE			
				if(isHit)
				{
					// UpdateHit counts in-range frames only; isHit clears on the 51st.
					UpdateHit();
					
				}
				//END CHECKS TO SEE IF ENEMY IS HIT
				
							
				//FREEZE Z-AXIS
				Vector3 position = transform.position;
				// Position z and the x and z rotations are zeroed every frame, so the enemy stays
				// in the 2D play plane and can only yaw.
				position.z = 0.0f;
				transform.position = position;
				Vector3 angles = transform.localEulerAngles;
				angles.x = 0.0f;
				transform.localEulerAngles = angles;
				angles = transform.localEulerAngles;
				angles.z = 0.0f;
				transform.localEulerAngles = angles;
				
				//CRAWLER
				if(crawler)	
				{
					// Crawlers keep the gravity-off state from Awake and get a constant upward
					// push instead.
					rigidbody.AddForce(Vector3.up*100);
				}else{
					rigidbody.useGravity=true;
				}
				//END CRAWLER
				
				//ENEMY SHOOTER
				if(shooter)
				{
						// A shot fires when the counter exceeds ShootingFrequency, so with 200
						// that is every 201 in-range frames; EnemyHitFlash resets the counter, so
						// being hit delays the next shot.
						ShootingCounter++;	
						if(ShootingCounter > ShootingFrequency)
						{
							ShootingCounter = 0;
							Transform shot=null;
							shot = (Transform) Instantiate(Projectile, transform.position, Quaternion.identity);
							if(!flyer)
							{
								// Non-flyers set the shot velocity to 50 along +x. Flyers instead
								// apply a force upward and toward movementDirection.
								shot.rigidbody. velocity = new Vector3(1,0,0) * 50;
							}else{
								shot.rigidbody.AddForce(100*movementDirection, 400, 0);
							}
							
							// Keeps a fresh shot from colliding with the enemy it spawned inside.
							Physics.IgnoreCollision(shot.gameObject.collider, collider);
						}
				}	
				//ENDE SHOOTER		
				
					
				//FLYER
				if(flyer)
				{
					// Flyers reverse their side every 501 in-range frames; the x Lerp below then
					// drifts them toward 20 units on that side of the player.
					FlyerCounter++;	
						if(FlyerCounter > 500)
						{
							FlyerCounter = 0;		
							movementDirection *= -1;
						}
				}
				//END FLYER
				
								
				if(LevelManager.player != null && flyer){Vector3 flyerPosition = transform.position; flyerPosition.x = Mathf.Lerp(transform.position.x, LevelManager.player.transform.position.x + (20*movementDirection), 0.5f * Time.deltaTime); transform.position = flyerPosition;}
				
				//CHECK TO SEE IS ENEMY IS ON GROUND
				if(onGround  && !isHit)
				{
					// onGround is set by Ground or Slide contacts, but only jumpers clear it on
					// exit, so other enemies keep walking once they have touched ground.
					rigidbody.AddForce(Vector3.right * speed * movementDirection);
				}
				//END CHECKING ON GROUND	
				
				
				//JUMPING BEHAVIOUR
				if(jumper && onGround  && !isHit) 
				{
					// A jump fires on every 5th grounded frame. jumpType then goes 1, 2, 3: the
					// first two are normal jumps, and the third exceeds 2, doubles both forces and
					// resets the cycle to 0.
					jumpCounter++;
					if(jumpCounter>4)
					{
						jumpType++;
						int wideJump = 1;
						if(jumpType > 2)
						{
							wideJump = 2;
							jumpType = 0;
						}
						
						rigidbody.AddForce(300*movementDirection*wideJump*speed, 1500*wideJump, 0);
						jumpCounter = 0;
						
					}
				}
				//END JUMPER
				
				//PING PONG BEHAVOIUR
				
				if(pingPong && activePlatform)
				{
					
					// Probes 5 units ahead and forces the direction back inward once the probe
					// leaves the platform's renderer bounds.
					float x = transform.position.x + (5*movementDirection);
					
					if(x <= activePlatform.renderer.bounds.min.x)
					{
						movementDirection = 1;
					}
					if(x >= activePlatform.renderer.bounds.max.x)
					{
						movementDirection = -1;
					}
				}		
				//END PING PONG
				
				//DIRECTION YAW CONTROL
				if(!flyer)
				{
					Vector3 yawAngles = transform.localEulerAngles;
					// Target yaw is 0 for direction 1 and -180 for -1. LerpAngle eases toward it
					// along the shortest arc.
					yawAngles.y = Mathf.LerpAngle(transform.localEulerAngles.y, 90 * movementDirection - 90, Time.deltaTime * 7.5f); 
					transform.localEulerAngles = yawAngles;
				}	
				//END DIRECTION YAW CONTROL	
				
			}	
		}	
		//END UPDATE	
		
		
		
		
		
		
		public void KillEnemy()
		{
			// Launches each pickup upward against gravity (1.5 × 50 = 75 units per second under
			// normal gravity) with a random equal spin on all axes. Debris flies out randomly and
			// is removed after 3 seconds, and then the enemy itself is destroyed.
			LevelManager.EnemiesKilled++;
			
			//PICK UP GENERATION
			for(int i = 0; i < PickUpAmout; i++)
			{
				spawnedPickUp = (Transform) Instantiate(PickUp, transform.position, Quaternion.identity);
				Physics.IgnoreCollision(spawnedPickUp.gameObject.collider, collider);
				Physics.IgnoreCollision(spawnedPickUp.gameObject.collider, LevelManager.player.collider);
				r = Random.Range(-1.0f, 1.0f);
				spawnedPickUp.rigidbody.velocity = new Vector3(0, 1.5f * gravityDirection, 0) * 50;
				spawnedPickUp.rigidbody.angularVelocity = new Vector3(r, r, r) * 50;
			}
			//END PICKUP GENERATION
			
			//Object Gen
			for(int n = 0; n<DeathObject.Length; n++)
			{
				debrisObject = (Transform) Instantiate(DeathObject[n], transform.position, Quaternion.identity);
				r = Random.Range(-1.0f, 1.0f);
				float r2 = Random.Range(-1.0f, 1.0f);
				debrisObject.rigidbody.velocity = new Vector3(r, 0.5f, r2) * 150;
				debrisObject.rigidbody.angularVelocity = new Vector3(r, r2, r) * 150;
				Physics.IgnoreCollision(debrisObject.gameObject.collider, LevelManager.player.collider);
				GameObject.Destroy(debrisObject.gameObject, 3);
			}	
			//EndObject Gen
			
			
			Instantiate(DeathFX, transform.position, Quaternion.identity);
		
			Destroy(gameObject);
	
		}		
		
		
		/// <summary>
		/// Spawns five sparks with an upward velocity of 40 to 79 relative to gravity. The integer
		/// Random.Range overloads exclude the upper bound, and each spark lives 0.8 to 1.2 seconds.
		/// </summary>
		public void MakeSparks(){
			Transform spark=null;
			for(int i = 0; i < 5; i++){			
				spark = (Transform) Instantiate(SparkFX, transform.position, Quaternion.identity);
				Physics.IgnoreCollision(spark.gameObject.collider, collider);
				spark.rigidbody.velocity = new Vector3(Random.Range(-30,30), 	Random.Range(40,80)*gravityDirection, Random.Range(-20,20));
				GameObject.Destroy(spark.gameObject, Random.Range(0.8f,1.2f));
			}
		}	
		
		public void EnemyHitFlash()
		{
			ShootingCounter = 0;
			Transform splash;
			splash = (Transform) Instantiate(HitSplash,transform.position, transform.rotation);
			// Parenting keeps the splash on the moving enemy for its 1 second life.
			splash.parent = transform;
			Destroy(splash.gameObject,1);
		}
		
		public void UpdateHit()
		{
			hitCounter++;			
			if(hitCounter > 50)
			{
				EnemyObject.animation.Play("Walk");
				hitCounter=0;
				isHit = false;
			}
		}
		
		
		//COLLISIONS
		void OnCollisionEnter(Collision collision) 
		{
		
			//CHECK FOR FREEZE
			if(freezeEnemy){return;}
			//CHECK FOR FREEZE
			
			
			
			
			ContactPoint contact = collision.contacts[0];
			
			
			//Check for ground to allow jumping
			if(collision.gameObject.tag == "Ground" || collision.gameObject.tag == "Slide")
			{
				// Slide counts as ground here, so enemies can start walking on slopes.
				onGround = true;
			}
			
			
			//Logic to enable pingpong behaviour 
			if(pingPong)
			{
				// Only a contact whose normal y exceeds 0.8 × gravityDirection, which means
				// landing on top, makes a Ground object the ping-pong platform.
				if(contact.normal.y > (0.8f * gravityDirection) && collision.gameObject.tag == "Ground"){
					activePlatform = collision.gameObject;
				}
			}		
			
			//Crawler Behaviour 
			if(crawler && collision.gameObject.tag == "Ground")
			{
					activePlatform = collision.gameObject;
			}
			//END Crawler
			
			//Collide with the player 
			if(collision.gameObject.tag == "Player")
			{
				//Check for strong vertical value 
				if(contact.normal.y * gravityDirection < -0.7f)
				{
				// A player contact counts as a stomp only when the normal's y, signed by
				// gravityDirection, is below -0.7. The early return keeps the same contact out of
				// the later checks.
				audio.PlayOneShot(HitSound);
				(collision.gameObject.GetComponent(typeof(PlayerControl)) as PlayerControl).StartCoroutine((collision.gameObject.GetComponent(typeof(PlayerControl)) as PlayerControl).PlayerStomp());
				hitPoints--;	
				isHit = true;			
				EnemyObject.animation.Play("Stomp");
				EnemyHitFlash();
				if(hitPoints <= 0)
				{
					KillEnemy();
				}
				return;
				}
			}
			//EndCollide with the player 	
			
			
			//Collide with proctile
			if(collision.gameObject.tag == "PlayerProjectile")
			{
				Destroy(collision.gameObject);
				audio.PlayOneShot(HitSound);
				// A shielded enemy still takes the hit if the contact is at or above the collider
				// centre plus SheildHeight, or if the contact normal's x is zero or positive.
				if(!Sheilded || contact.point.y>=collider.bounds.center.y+SheildHeight || contact.normal.x>=0)
				{
					hitPoints--;
					isHit=true;
					EnemyObject.animation.Play("Hit");
					EnemyHitFlash();
					if(hitPoints <= 0)
					{
						KillEnemy();
					}
				}else{
					EnemyObject.animation.Play("Block");
					EnemyObject.animation.PlayQueued("Walk", QueueMode.CompleteOthers);					
				}
			}
			else 
			if(collision.gameObject.tag == "Slide" || collision.gameObject.tag == "Enemy")
			{
				// The angle between the contact normal and transform.right, minus 90, decides the
				// bounce. A normal opposite to right gives 180 - 90 = 90, which flips direction; a
				// perpendicular normal gives 0 and does not.
				float  ang = Vector3.Angle(contact.normal, transform.right)-90;
				if(ang > 10)
				{
			        movementDirection *= -1;
				}
	  			
			}	
		}
		//END COLISIONS
		
		void OnCollisionStay() 
		{
			// Only jumpers track staying and leaving contact, so only they lose onGround when
			// airborne.
			if(jumper)
			{
				onGround = true;
			}
		}
		void OnCollisionExit() 
		{			
			if(jumper)
			{
				onGround = false;
			}
		}
}
