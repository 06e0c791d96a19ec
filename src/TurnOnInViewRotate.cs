/*
 * Enables the sibling Rotate component when any camera starts seeing this renderer, and disables
 * it once no camera does.
 */
using UnityEngine;

[System.Serializable]
public class TurnOnInViewRotate : MonoBehaviour {
  
  
  
      public void  OnBecameVisible (){

          (this.GetComponent(typeof(Rotate)) as Rotate).enabled = true;
      }
      
      public void  OnBecameInvisible (){

           (this.GetComponent(typeof(Rotate)) as Rotate).enabled = false;
      }
    

}
