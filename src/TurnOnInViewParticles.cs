using UnityEngine;

[System.Serializable]
public class TurnOnInViewParticles : MonoBehaviour {
  

  public Transform Emitter;
  
  /// <summary>
  /// Particles are emitted only while this renderer is visible.
  /// </summary>
  public void  OnBecameVisible (){
    (Emitter as Transform).particleEmitter.emit = true;

  }
  
     public void  OnBecameInvisible (){

           (Emitter as Transform).particleEmitter.emit = false;
      }

}
