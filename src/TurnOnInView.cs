/*
 * Enables the sibling ScrollUVs component when any camera starts seeing this renderer, and
 * disables it once no camera does.
 */
using UnityEngine;
[System.Serializable]
public class TurnOnInView : MonoBehaviour {
  
  
  
      public void  OnBecameVisible (){

          (this.GetComponent(typeof(ScrollUVs)) as ScrollUVs).enabled = true;
      }
      
      public void  OnBecameInvisible (){

           (this.GetComponent(typeof(ScrollUVs)) as ScrollUVs).enabled = false;
      }
    

}
