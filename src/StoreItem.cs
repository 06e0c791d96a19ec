/*
 * A clickable store display item that can be moved onto a shared viewing spot and then put back or
 * bought. Awake hides items already owned, and Start caches the item's screen position and
 * starting pose. OnGUI draws a button over the item, and LookAt copies the item's name, cost, pref
 * key and description into PlayerUpgrade's static fields. PlayerUpgrade.ItemLookAt works as a
 * shared flag so only one item is viewed at a time; PutBack and Purchase clear it and restore the
 * pose. Non-suit items count as owned when their PrefName key is above zero, and suits through a
 * single CurrentSuit level.
 */
using UnityEngine;

[System.Serializable]
public class StoreItem : MonoBehaviour {
  
  public Transform TargetPosition;
  public Vector2 size = new Vector2(100, 100);
  private Vector3 screenPos;
  private bool CurrentlyLookingAt;
  private Vector3 OriginalPosition;
  private Quaternion OriginalRotation;
  private bool Active = true;
  public string ItemName;
  public string ObjectDescription;
  public string PrefName;
  public int CoinCost;
  public int ObjectID;
  public bool BodySuit;
  public GUIStyle customBarBG;

  
  public void  Awake (){
    (gameObject.GetComponent(typeof(Rotate)) as Rotate).Speed = 0;
    
    if(!BodySuit){
      if(PlayerPrefs.GetInt(PrefName) >0){
        gameObject.renderer.enabled = false;
        Active = false;
      }
    }else {
      // Suits are ordered by ObjectID: a suit counts as owned when its ID is at or below the saved
      // CurrentSuit. With no key saved, GetInt returns 0, so a suit with ID 0 starts hidden.
      if(PlayerPrefs.GetInt("CurrentSuit") >= ObjectID){
        gameObject.transform.Find("HoverBoard").renderer.enabled = false;
        gameObject.transform.Find("Roboto_Body").renderer.enabled = false;
        
        Active = false;
      }
    }
    
        
    
    // The button is square, with each side 15% of the screen width; for example, a width of 1024
    // gives 153.6 pixels.
    size.x = Screen.width * .15f;
    size.y = Screen.width * .15f;
    transform.parent = null;

    
  }

  public void  Start (){
    // The screen point is taken only once, so the button stays where the item first stood, even
    // after LookAt moves the item.
    screenPos = Camera.main.WorldToScreenPoint(transform.position);
    OriginalPosition = transform.position;
    OriginalRotation = transform.rotation;
  }
  
  
  public void  OnGUI (){

    if(Active && !PlayerUpgrade.ItemLookAt){
    // GUI y grows downward while screen points grow upward, hence Screen.height - screenPos.y;
    // subtracting half the size centres the button on the item.
    if(GUI.Button(new Rect(screenPos.x - size.x/2f,Screen.height - screenPos.y - size.y/2f,size.x,size.y),string.Empty,customBarBG) && !CurrentlyLookingAt && !PlayerUpgrade.ItemLookAt){
      LookAt();
    }

    
    }
        
  }
  
  /// <summary>
  /// Moves the item onto TargetPosition and hands its details to PlayerUpgrade; setting ItemLookAt
  /// hides every StoreItem button until PutBack or Purchase clears it.
  /// </summary>
  public void  LookAt (){

       audio.Play();
    Vector3 Offset;
    CurrentlyLookingAt = true;
    Active = false;
    PlayerUpgrade.ItemLookAt = true;
    
    PlayerUpgrade.ObjectTitle = ItemName;
    PlayerUpgrade.ObjectCost = CoinCost;
    PlayerUpgrade.SelectObject = gameObject;
    PlayerUpgrade.PrefName = PrefName;
    PlayerUpgrade.ObjectDescription = ObjectDescription;

    if(!BodySuit){
      // This is the offset from the renderer's bounds centre to the pivot, so the visual centre,
      // not the pivot, lands on TargetPosition.
      Offset = transform.position - renderer.bounds.center;
      transform.position = TargetPosition.position + Offset;
    
    }else {
      // Suits are placed pivot-first with yaw 0 and scale 5; PutBack and Purchase later set their
      // scale to a fixed 7, not a saved value.
      transform.position = TargetPosition.position;
      Vector3 angles = transform.eulerAngles;
      angles.y = 0;
      transform.eulerAngles = angles;
      transform.localScale = new Vector3(5,5,5);
    }
    
    // Parenting to TargetPosition and spinning it at -30 makes the item turn with it; the item's
    // own Rotate was stopped in Awake.
    transform.parent = TargetPosition;
    (TargetPosition.GetComponent(typeof(Rotate)) as Rotate).Speed = -30;
    
        
  }
  
  /// <summary>
  /// Restores the cached pose, stops the target's spin and squares its rotation, and clears
  /// ItemLookAt so the buttons return.
  /// </summary>
  public void  PutBack (){

    CurrentlyLookingAt = false;
    Active = true;
    
    PlayerUpgrade.ItemLookAt = false;
    transform.parent = null;
    transform.position = OriginalPosition;
    transform.rotation = OriginalRotation;
    (TargetPosition.GetComponent(typeof(Rotate)) as Rotate).Speed = 0;
    TargetPosition.rotation = Quaternion.identity;
    
    if(BodySuit)transform.localScale = new Vector3(7,7,7);
    

    
  }
  
  /// <summary>
  /// Like PutBack, but Active stays false, so this item's button does not come back.
  /// </summary>
  public void  Purchase (){

   Active = false;
    CurrentlyLookingAt = false;
    PlayerUpgrade.ItemLookAt = false;
    transform.parent = null;
    transform.position = OriginalPosition;
    transform.rotation = OriginalRotation;
    (TargetPosition.GetComponent(typeof(Rotate)) as Rotate).Speed = 0;
    if(BodySuit)transform.localScale = new Vector3(7,7,7);

    if(!BodySuit){
      gameObject.renderer.enabled = false;
      // A non-suit purchase saves this item's ObjectID as CurrentGun and hides the item.
      PlayerPrefs.SetInt("CurrentGun",ObjectID);
    }else {
     
      // A suit only raises CurrentSuit; buying one at or below the saved level leaves the pref and
      // the renderers unchanged.
      if(PlayerPrefs.GetInt("CurrentSuit") < ObjectID){
         PlayerPrefs.SetInt("CurrentSuit",ObjectID);
         gameObject.transform.Find("HoverBoard").renderer.enabled = false;
          gameObject.transform.Find("Roboto_Body").renderer.enabled = false;
      }
    }
    
  }
  
  
}
