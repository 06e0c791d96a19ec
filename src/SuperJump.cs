/*
 * While a Player or an Enemy stays in contact, this passes the pad's boost on to it. The push
 * direction is the negated sign of the parent's x scale, so mirroring the parent flips the pad.
 */
using UnityEngine;



[System.Serializable]
public class SuperJump : MonoBehaviour {
  
  private Transform ObjectParent;
  private ContactPoint contact;
  public int SuperJumpModifier = 1;
  public bool MakeSound = true;

  public void  Awake (){
    ObjectParent = transform.parent;
  }
 
  public void  OnCollisionStay ( Collision collision ){
    
    if(collision.gameObject.CompareTag("Player")){
        // The boost only applies when the player's direction matches the pad; for example, a
        // parent x scale of 1 needs a direction of -1.
        if(PlayerControl.direction == -Mathf.Sign(ObjectParent.localScale.x))PlayerControl.SuperJumpSpeedModifier = SuperJumpModifier;
        
        contact = collision.contacts[0];
        
        // A contact normal whose x part exceeds 0.7 means the player is touching the side, so
        // jumping is blocked.
        if(Mathf.Abs(contact.normal.x) > .7f)PlayerControl.canJump = false;
        
         
        if(MakeSound && !audio.isPlaying){
              if(Mathf.Abs(collision.gameObject.rigidbody.velocity.x) > 50)
             audio.Play();
        }
    }
    
    if(collision.gameObject.CompareTag("Enemy")){
      
      collision.gameObject.SendMessage("EnterSuperJump",(int)(SuperJumpModifier * -Mathf.Sign(ObjectParent.localScale.x)),SendMessageOptions.DontRequireReceiver);
    }
  }



}
