/*
 * Every frame, sets the object's world z position to zero, pinning it to the z = 0 plane while x
 * and y move freely.
 */
using UnityEngine;

[System.Serializable]
public class StayOnZ : MonoBehaviour {
  
  
  public void  Update (){

   var ObjectZ = 0;
    Vector3 position = transform.position;
    position.z = ObjectZ;
    transform.position = position;
    
  }
  
  
}
