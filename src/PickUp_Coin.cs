/*
 * Runs the life of a dropped coin through a chain of coroutines: Start, then FadeOut, then
 * BlinkOut. Collisions with the player's collider are ignored at first and re-enabled after 0.5
 * seconds. After lifetimeAmount more seconds the renderer blinks and parentObject is destroyed.
 * Any trigger contact collects it: it emits particles, sends PlayerGetCoin with amount to the
 * player, adds points to the level score and destroys parentObject.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class PickUp_Coin : MonoBehaviour
{
    public GameObject parentObject;

    public ParticleEmitter CollectFXEmitter;

    public int points;
    public int amount;
    
    public float lifetimeAmount;
    
    public Renderer CoinRenderer;
    
    public virtual IEnumerator Start()
    {
        Physics.IgnoreCollision(gameObject.collider, LevelManager.playerCollider, true);
        
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(FadeOut()); 

    }
    
    /// <summary>
    /// Takes no Collider, so any trigger contact collects the coin, not just the player. Detaching
    /// the emitter first takes it out of this transform's parent chain before parentObject is
    /// destroyed.
    /// </summary>
    public virtual void OnTriggerEnter()
    {
        //Collect FX
        CollectFXEmitter.Emit(10);
        CollectFXEmitter.gameObject.transform.parent = null;
        
        //Give point
        LevelManager.player.SendMessage("PlayerGetCoin", amount);
        
        //current level score
        PlayerControl.CurrentLevelPoints += points;
        
        //Destroy
        Destroy(parentObject);     
    }
    
    public virtual IEnumerator FadeOut()
    {
        Physics.IgnoreCollision(gameObject.collider, LevelManager.playerCollider, false);
        
        yield return new WaitForSeconds(lifetimeAmount);
        
        StartCoroutine(BlinkOut());
    }
    
    /// <summary>
    /// Five 0.2-second toggles followed by five 0.1-second toggles make the blinking speed up over
    /// 1.5 seconds, so the coin lives about 0.5 + lifetimeAmount + 1.5 seconds in all.
    /// </summary>
    public virtual IEnumerator BlinkOut()
    {
        CoinRenderer.enabled = false;
        
        yield return new WaitForSeconds(0.2f);
        CoinRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.2f);
        CoinRenderer.enabled = false;
    
        yield return new WaitForSeconds(0.2f);
        CoinRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.2f);
        CoinRenderer.enabled = false;
 
        yield return new WaitForSeconds(0.2f);
        CoinRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.1f);
        CoinRenderer.enabled = false;
        
        yield return new WaitForSeconds(0.1f);
        CoinRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.1f);
        CoinRenderer.enabled = false;
        
        yield return new WaitForSeconds(0.1f);
        CoinRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.1f);
        
        Destroy(parentObject);
    }
}
