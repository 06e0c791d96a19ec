/*
 * Works the same way as the dropped coin. It ignores the player's collider for 0.5 seconds, waits
 * lifetimeAmount, blinks and then destroys parentObject. Collecting it emits 20 particles, sends
 * PlayerGetEnergyCube with 5 to the player, adds points and destroys parentObject.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PickUp_EnergyCube : MonoBehaviour
{
    public GameObject parentObject;

    public int points;

    public ParticleEmitter CollectFXEmitter;

    /// <summary>
    /// With the default of 4, an uncollected cube lasts 0.5 + 4 + 1.5 = 6 seconds.
    /// </summary>
    public float lifetimeAmount = 4f;
    
    public Renderer CubeRenderer;
    
    public virtual IEnumerator Start()
    {
        Physics.IgnoreCollision(gameObject.collider, LevelManager.playerCollider, true);
        
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(FadeOut()); 

    }
    
    public virtual void OnTriggerEnter()
    {
        //Collect FX
        CollectFXEmitter.Emit(20);
        // Detaching takes the emitter out of this transform's parent chain before parentObject is
        // destroyed.
        CollectFXEmitter.gameObject.transform.parent = null;

        //Give point
        LevelManager.player.SendMessage("PlayerGetEnergyCube", 5f);
        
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
    /// The blink pattern is the same as the coin's, with five 0.2-second toggles and then five
    /// 0.1-second toggles.
    /// </summary>
    public virtual IEnumerator BlinkOut()
    {
        CubeRenderer.enabled = false;
        
        yield return new WaitForSeconds(0.2f);
        CubeRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.2f);
        CubeRenderer.enabled = false;
    
        yield return new WaitForSeconds(0.2f);
        CubeRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.2f);
        CubeRenderer.enabled = false;
 
        yield return new WaitForSeconds(0.2f);
        CubeRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.1f);
        CubeRenderer.enabled = false;
        
        yield return new WaitForSeconds(0.1f);
        CubeRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.1f);
        CubeRenderer.enabled = false;
        
        yield return new WaitForSeconds(0.1f);
        CubeRenderer.enabled = true;
        
        yield return new WaitForSeconds(0.1f);
        
        Destroy(parentObject);
    }
}
