/*
 * Turns its object on or off from the FogOn pref, first writing a default when the key is missing:
 * 1 on Android and on first- or second-generation iPads, 0 on other iOS devices. On other
 * platforms nothing is written, and GetFloat's 0 turns the object off.
 */
using UnityEngine;

[System.Serializable]
public class TurnOffObject : MonoBehaviour {
  
  public void  Awake (){

    if(!PlayerPrefs.HasKey("FogOn")){
      if(Application.platform == RuntimePlatform.IPhonePlayer){
          if(iPhoneSettings.generation == iPhoneGeneration.iPad1Gen || iPhoneSettings.generation == iPhoneGeneration.iPad2Gen){
            PlayerPrefs.SetFloat("FogOn",1f); 
          }else {
             PlayerPrefs.SetFloat("FogOn",0);  
          }
        }
         if(Application.platform == RuntimePlatform.Android) PlayerPrefs.SetFloat("FogOn",1f); 

    }
    
        if(PlayerPrefs.GetFloat("FogOn") >= 1){
          gameObject.active = true;
        }else{
          gameObject.active = false;
          
          }


  }
    

}
