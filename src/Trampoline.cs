/*
 * On the Player's first contact, adds TrampolineAmount of force opposite to gravity's sign, so
 * flipped gravity pushes down, and plays the pad's animation and sound.
 */
using UnityEngine;

[System.Serializable]
public class Trampoline : MonoBehaviour {
  
  public GameObject AnimatedObject;
  public int TrampolineAmount = 50;

  public void  OnCollisionEnter ( Collision collision ){
    
  ContactPoint contact = collision.contacts[0];
    if(collision.gameObject.tag == "Player"){
      collision.gameObject.rigidbody.AddForce(0,TrampolineAmount * -Mathf.Sign(Physics.gravity.y),0);
      AnimatedObject.animation.Play();
      audio.Play();
  }

}
}
