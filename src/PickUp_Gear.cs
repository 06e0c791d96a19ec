/*
 * On any trigger contact, sends PlayerGetGear with this pickup's world position to the player,
 * adds points to the level score and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class PickUp_Gear : MonoBehaviour
{
    public int points;
    
	public virtual void OnTriggerEnter()
	{
        //Give point
        LevelManager.player.SendMessage("PlayerGetGear", transform.position);
        
        //current level score
        PlayerControl.CurrentLevelPoints += points;
        
        //Destroy
        Destroy(gameObject);    
	}
}
