/*
 * Handles a collectable item whose behaviour is picked by the type field. When an object tagged
 * Player enters its trigger, it spawns collectFX and gives a type-specific reward through the
 * player's PlayerControl component. It then adds the type's points to the static level score and
 * destroys itself. Energy pickups also stop colliding with the player's collider for half a second
 * after they spawn. Gear pickups spin faster and call PowerUpEffect to attach a GearUpEffect to
 * the player.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PickUp : MonoBehaviour
{
    public GameObject collectFX;
    public PickUpType type = PickUpType.SingleBolt;
    public GameObject GearUpEffect;
    
    /// <summary>
    /// Runs as a coroutine, and only the Energy type does anything here: it finds the object named
    /// "Player" and turns collision between the two colliders off, then back on after 0.5 seconds.
    /// </summary>
    public virtual IEnumerator Start()
    {
            switch(type)
            {
                case PickUpType.Energy:
                
                    //Ignore collision with player for a little
                    var player = GameObject.Find("Player");
                    Physics.IgnoreCollision(gameObject.collider, player.collider, true);
                    yield return new WaitForSeconds(0.5f);
                    Physics.IgnoreCollision(gameObject.collider, player.collider, false);
                    
                break;
            }
    }
    
    public virtual void OnTriggerEnter( Collider other)
    {
        //Check if player has collected a pickup
        
        if (other.gameObject.tag == "Player")
        {
            Instantiate(collectFX, transform.position, transform.rotation);
            // g stays null unless a case below sets it. pointsToGive stays 0 for any type without
            // a case, so the score is unchanged but the pickup is still destroyed at the end.
            GameObject g = null;
            int pointsToGive = 0;
            switch(type)
            {
                case PickUpType.SingleBolt:
                    
                    //Add coin to total coin count
                    ((PlayerControl)other.gameObject.GetComponent(typeof(PlayerControl))).StartCoroutine_Auto(((PlayerControl)other.gameObject.GetComponent(typeof(PlayerControl))).PlayerGetCoin(1)); 
                    // SingleBolt gives 1 coin and 50 points; MegaBolt below gives 50 coins and
                    // 2000 points.
                    pointsToGive = 50;
                    
                    //If has already been dropped...
                    if(transform.parent.name == "PickUpRigidBody(Clone)") 
                    {
                        // A pickup spawned inside a "PickUpRigidBody(Clone)" parent also destroys
                        // that parent, so the physics container doesn't stay behind once its child
                        // is gone.
                        g= transform.parent.gameObject;
                        Destroy(g);
                    }
                    
                    
                break;
                
                
                case PickUpType.MegaBolt:
                    
                    //Add coin to total coin count
                    ((PlayerControl)other.gameObject.GetComponent(typeof(PlayerControl))).StartCoroutine_Auto(((PlayerControl)other.gameObject.GetComponent(typeof(PlayerControl))).PlayerGetCoin(50)); 
                    pointsToGive = 2000;
                    
                    //If has already been dropped...
                    if(transform.parent.name == "PickUpMegaRigidBody(Clone)")
                    {
                        // Same parent cleanup as SingleBolt, matched on the mega rigidbody clone's
                        // name.
                        g= transform.parent.gameObject;
                        Destroy(g);
                    }
                    
                break;
                
                
                case PickUpType.EnergyBall:
                
                    ((PlayerControl)other.gameObject.GetComponent(typeof(PlayerControl))).PlayerGetEnergyBall(0.5f); 
                    // EnergyBall passes 0.5 to the player and gives 50 points, with no parent
                    // cleanup.
                    pointsToGive = 50;
                    
                break;
                
                
                case PickUpType.Gear:
                    pointsToGive = 500;
                    
                    //Boost rotate
                    ((Rotate)GetComponent(typeof(Rotate))).Speed*=6;
                    // Gear gives 500 points and spawns the gear effect on the player, after
                    // multiplying the Rotate speed by 6.
                    PowerUpEffect(gameObject.transform, other.gameObject);
                    
                break;
                
                
                case PickUpType.Energy:
                
                    ((PlayerControl)other.gameObject.GetComponent(typeof(PlayerControl))).PlayerGetEnergyCube(2); 
                    pointsToGive = 100;  
                    
                    
                    // Energy passes 2 to PlayerGetEnergyCube and gives 100 points. Only a parent
                    // named "PickUpEnergy(Clone)" is hidden and assigned to g, which Destroy below
                    // then removes.
                    if(transform.parent.name == "PickUpEnergy(Clone)")
                    {
                        g= transform.parent.gameObject;
                        g.renderer.enabled = false;
                    }
                    
                    Instantiate(GearUpEffect, transform.position, Quaternion.identity);
                    Destroy(g);

                break;
            }
            
            //Add to players level score
            PlayerControl.CurrentLevelPoints += pointsToGive;
            
            //Destroy pick up            
            Destroy(gameObject);
        }
    }
    
    /// <summary>
    /// Spawns GearUpEffect 2 units behind the player on z, sets local y to -90 and then z to 90
    /// (each step reads the angles back, so the earlier change is kept), then moves it 5 more
    /// units. A player at z=0 gives a spawn at -2 and a final z of -7. Parenting after positioning
    /// keeps that world position while the effect follows the player, and it is destroyed after 1
    /// second.
    /// </summary>
    public virtual void PowerUpEffect(Transform powerUpObject, GameObject player)
    {
        GameObject newGear = null;
        newGear = Instantiate(GearUpEffect, new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z - 2), powerUpObject.rotation) as GameObject; 
        var euler = newGear.transform.localEulerAngles;
        euler.y = -90;
        newGear.transform.localEulerAngles = euler;
        euler = newGear.transform.localEulerAngles;
        euler.z = 90;
        newGear.transform.localEulerAngles = euler;
        var newVal = newGear.transform.position.z - 5;
        var newPos = newGear.transform.position;
        newPos.z = newVal;
        newGear.transform.position = newPos;
        newGear.transform.parent = player.transform;
        Destroy(newGear, 1.0f);
    }
}
