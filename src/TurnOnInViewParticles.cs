/*
 * Switches the Emitter's particle emission on while this renderer is visible to a camera, and off
 * otherwise.
 */
using UnityEngine;

[System.Serializable]
public class TurnOnInViewParticles : MonoBehaviour {
  

  public Transform Emitter;
  
  public void  OnBecameVisible (){
    Emitter.particleEmitter.emit = true;

  }
  
     public void  OnBecameInvisible (){

           Emitter.particleEmitter.emit = false;
      }

}
