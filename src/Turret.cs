/*
 * An enemy turret with three behaviours. A Boss turret skips aiming in FixedUpdate and fires when
 * BossShoot is called. An AutoFire turret spins and shoots along its local x axis on a step count.
 * Any other turret aims at the player, stretches a laser to where its ray hits, and fires while
 * that hit is under 100 units away. Nothing runs until ActivateAI is called. Player stomps and
 * projectiles reach TakeDamage through OnCollisionEnter; non-AutoFire turrets then pause through
 * EnemyHit and UpdateHit, and KillEnemy counts the kill, sprays pickups and debris, and destroys
 * Root.
 */
using UnityEngine;

[System.Serializable]
public class Turret : MonoBehaviour {

public bool AutoFire;
public bool Boss =false;
public int ProjectileSpeed = 30;
public Transform Projectile;
public Transform SparkFX;
public Transform DeathFX;
public Transform[] DeathObject;
public Transform PickUp;
public int PickUpAmout = 3;
public int HitPoints = 3;
public int ShootingFequency = 100;
public float DamageAmount = 1.5f;
public GameObject Root;
public AudioClip HitSound;
private GameObject target;
private Transform laser;
private int TurretCounter;
private bool Active = false;
private int HitCounter = 0;
private bool EnemyHit;
private ParticleEmitter HitSplashEmitter;
private Transform HitSplash;
private Transform DebrisObject;
private Transform ParentObject;
private Transform MeshObject;
private int layer1;
private int layer2;
private int layerMask;
private GameObject RunTimeScripts;


void  Awake (){
  target = GameObject.Find("Player");
  laser = transform.Find("Turret_Laser");
  HitSplash = transform.Find("EnemyHitSplash");
  HitSplashEmitter = (HitSplash.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter);
  if(!AutoFire)MeshObject = transform.Find("TurretMesh");
  ParentObject = transform.parent;
  if(GameObject.Find("RunTimeScripts") != null) RunTimeScripts = GameObject.Find("RunTimeScripts");
  // Starting at ShootingFequency means a non-AutoFire turret fires on its first in-range step.
  TurretCounter = ShootingFequency;
  
  layer1 = 16;
  layer2 = 17;
  // This mask is used by the laser ray: 1 << 16 | 1 << 17 is 196608, and the complement keeps
  // every layer except those two.
  layerMask = ~(1 << layer1 | 1 << layer2);
}

public void  FixedUpdate (){

  // Nothing runs before ActivateAI, or while timeScale is below 1.
  if(!Active || Time.timeScale < 1) return;

if(EnemyHit){

  // During its hit pause, a non-AutoFire turret neither aims nor shoots; a Boss still counts the
  // pause down here.
  UpdateHit();
  
  }else {

    if(Boss)return;
    
    if(AutoFire){
        // A hit's splash still ends after 30 steps, though autofire keeps spinning.
        if(HitSplashEmitter.emit) UpdateHit();
        // Turns 50 degrees per second around z, so the local-x shots sweep in a circle.
        transform.Rotate(new Vector3(0,0,1) * Time.deltaTime * - 50);
        TurretCounter++;
        // The counter resets to 0 and must pass ShootingFequency, so a shot comes every
        // ShootingFequency + 1 steps; with the default of 100, that is every 101 steps.
        if(TurretCounter > ShootingFequency){
          Shoot(new Vector3(1,0,0));
          TurretCounter = 0;
        }

    }else {
      LookAndShoot();
    }
  }
  
  
}


public void  ActivateAI (){
    if(!Active){
        Active = true;
        // An AutoFire turret fires once as soon as it is activated.
        if(AutoFire) Shoot(new Vector3(1,0,0));
    }
}

public void  LookAndShoot (){

    // Facing the player makes the local forward ray point at them; layerMask keeps layers 16 and
    // 17 out of the ray.
    transform.LookAt(LevelManager.playerTransform);
    Vector3 fwd = transform.TransformDirection (Vector3.forward);
    
          
                RaycastHit hitInfo; 
              
                 // The laser's z scale becomes the hit distance so the laser reaches what the ray
                 // struck; with no hit within 1000 units, the scale is left as it was.
                 if (Physics.Raycast (laser.position, fwd, out hitInfo,1000, layerMask)){
                    var laserDistance = hitInfo.distance;
                    var laserScale = laser.localScale;
                    laserScale.z = laserDistance;
                    laser.localScale = laserScale;
                  
                  // Within 100 units the counter runs on. Beyond that it resets and the laser
                  // returns to scale 1, so after a reset a target must stay in range for
                  // ShootingFequency + 1 steps in a row.
                  if(hitInfo.distance < 100){
                  
                      TurretCounter++;
                      if(TurretCounter > ShootingFequency){
                        Shoot(new Vector3(0,0,1));
                        TurretCounter = 0;
                      }
                  }else{
                     TurretCounter = 0;
                    laserScale = laser.localScale;
                    laserScale.z = 1;
                    laser.localScale = laserScale;
                    
                    }
                }
}



public void  Shoot ( Vector3 ShootingDirection ){
    
    // ShootingDirection is local; TransformDirection turns it into world space so shots follow the
    // turret's rotation.
    Vector3 shotDirection = transform.TransformDirection(ShootingDirection);
    Transform projectileShot = null;
    // The shot spawns at the laser's origin; AutoFire turrets animate ParentObject, and the others
    // animate the TurretMesh child found in Awake.
    projectileShot = Instantiate(Projectile, laser.position , Quaternion.identity) as Transform;
    projectileShot.rigidbody.velocity = shotDirection * ProjectileSpeed;
    if(AutoFire){
    ParentObject.animation.Play("SquashHit_Unit1");
    }else{
    MeshObject.animation.Play("SquashHit_Unit1");
    }

}

public void  BossShoot (){
    Vector3 shotDirection = transform.TransformDirection(new Vector3(0,0,1));
    Transform projectileShot = null;
    projectileShot = Instantiate(Projectile, laser.position , Quaternion.identity) as Transform;
    projectileShot.rigidbody.velocity = shotDirection * ProjectileSpeed;
    // BossShoot fires along local forward like an aiming turret, but always animates the parent.
    ParentObject.animation.Play("SquashHit_Unit1");
}


public void  MakeSparks (){
  Transform spark = null;
    // Five sparks are thrown against gravity with random sideways speed. Each ignores this
    // turret's collider and is destroyed after 0.8 to 1.2 seconds.
    for(int i = 0;i < 5;i++){
        spark = Instantiate(SparkFX, transform.position , Quaternion.identity) as Transform;
        Physics.IgnoreCollision(spark.gameObject.collider,collider);
        spark.rigidbody.velocity = new Vector3(Random.Range(-30,30),Random.Range(40,80) * -Mathf.Sign(Physics.gravity.y),Random.Range(-20,20));    
        Destroy(spark.gameObject, Random.Range(0.8f,1.2f));
        }
}

public void  TakeDamage ( float Amount ){

      audio.PlayOneShot(HitSound);
      ParentObject.animation.Play("SquashHit_Unit1");
      HitSplashEmitter.emit = true;
    // Every hit cuts the laser back to its base length.
    Vector3 laserScale = laser.localScale;
    laserScale.z = 1;
    laser.localScale = laserScale;
      // HitPoints is an int, so the float result is truncated: 3 HP minus 1.5 damage gives 1.5,
      // stored as 1, and a second such hit kills.
      HitPoints = (int)(HitPoints - Amount);
      // Only non-AutoFire turrets enter the hit pause.
      if(!AutoFire) {
      EnemyHit = true;
        HitCounter = 0;
      }
      
      if(HitPoints <= 0) KillEnemy();

}

public void  UpdateHit (){
  
  HitCounter++;
  
  
  // TakeDamage resets HitCounter to 0, so this becomes true on the 31st call, when the pause and
  // the splash end.
  if(HitCounter > 30){
      HitCounter = 0;
       EnemyHit = false;
       HitSplashEmitter.emit = false;
    }
}

public void  KillEnemy (){

        // Counts the kill in the level tally and in the saved lifetime total, then asks
        // RunTimeScripts to check achievements if Awake found it.
        LevelManager.EnemiesKilled +=1;
        
       int totalEnemies = PlayerPrefs.GetInt("TotalEnemiesDestroyed");
       totalEnemies += 1;
       
       PlayerPrefs.SetInt("TotalEnemiesDestroyed",totalEnemies);
    
        if(RunTimeScripts != null) RunTimeScripts.SendMessage("EnemyAchievements");
        
        Transform pickUpObject = null;
          
          for(int i = 0;i < PickUpAmout;i++){
              pickUpObject = Instantiate(PickUp, transform.position, Quaternion.identity) as Transform;
              float sprayVelocity = Random.Range(-1f,1f);
              float randomDirection = Random.Range(-1f,1f);

              // Each pickup gets a random x speed of up to PickUpAmout × 0.1 × 50 and a vertical
              // speed of 50 to 100 scaled by GravityDirection; for example, PickUpAmout 3 gives x
              // within ±15.
              pickUpObject.rigidbody.velocity = new Vector3(randomDirection * PickUpAmout * .1f,(1.5f + sprayVelocity * 0.5f) * PlayerControl.GravityDirection,0) * 50f;
              pickUpObject.rigidbody.angularVelocity = new Vector3(sprayVelocity,randomDirection,sprayVelocity) * 50f;
          }
        
          for(int j = 0;j < DeathObject.Length;j++){
          
             DebrisObject = Instantiate(DeathObject[j],transform.position,Quaternion.identity) as Transform;
              float randomDirectionX = Random.Range(-1f,1f);
              float randomDirectionZ = Random.Range(-1f,1f);
              
              // Debris moves at up to 150 on x and z and at 75 vertically scaled by
              // GravityDirection; it ignores the player's collider and is removed after 3 seconds.
              DebrisObject.rigidbody.velocity = new Vector3(randomDirectionX,.5f * PlayerControl.GravityDirection,randomDirectionZ) * 150f;
              DebrisObject.rigidbody.angularVelocity = new Vector3(randomDirectionX,randomDirectionZ,randomDirectionX) * 150f;
              
              Physics.IgnoreCollision(DebrisObject.gameObject.collider,LevelManager.player.collider);
              
              Destroy(DebrisObject.gameObject,3);
          }
        
        
        Instantiate(DeathFX, transform.position , Quaternion.identity);
        MakeSparks();
        Destroy(Root);
    

  
}

public void  OnCollisionEnter ( Collision collision ){

ContactPoint contact = collision.contacts[0];
    //We only want to receive collisions from the Player
    if(collision.gameObject.CompareTag("Player")){
      // A contact normal whose y, negated and scaled by GravityDirection, exceeds 0.7 counts as a
      // stomp; any other player contact damages the player instead.
      if(-contact.normal.y * PlayerControl.GravityDirection > 0.7f){
        LevelManager.player.SendMessage("PlayerStomp");
        TakeDamage(PlayerControl.StompDamageAmount);
        }else {
      // HitDirection takes the sign of the normal's x, and the damage is sent to the player as a
      // negative amount.
      PlayerControl.HitDirection = (int)Mathf.Sign(contact.normal.x);
       LevelManager.player.SendMessage("TakeDamage",-DamageAmount);
          
       }
    }
    
    // Player projectiles deal GunDamageAmount and are then told to run ProjectileDeath.
    if(collision.gameObject.tag == "PlayerProjectile") {
      TakeDamage(PlayerControl.GunDamageAmount);
      collision.gameObject.SendMessage("ProjectileDeath");
      }
}

}
