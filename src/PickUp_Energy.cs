/*
 * On any trigger contact, emits 10 collect particles and detaches the emitter. It then sends
 * PlayerGetEnergyBall with 0.5 to the player, adds points to the level score and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class PickUp_Energy : MonoBehaviour
{
    public ParticleEmitter CollectFXEmitter;
    
    public int points;
    
    public virtual void OnTriggerEnter()
    {
        //Collect FX
        CollectFXEmitter.Emit(10);
        CollectFXEmitter.gameObject.transform.parent = null;
        
        //Give point
        LevelManager.player.SendMessage("PlayerGetEnergyBall", 0.5f);
        
        //current level score
        PlayerControl.CurrentLevelPoints += points;
        
        //Destroy
        Destroy(gameObject);  
    }
}
