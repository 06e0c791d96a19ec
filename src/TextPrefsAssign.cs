/*
 * Once, at Awake, shows an integer PlayerPrefs value in a TextMesh: either capped at 9999999, or,
 * when DisplayAsTime is set, as seconds formatted hh:mm:ss.
 */
using UnityEngine;

[System.Serializable]
public class TextPrefsAssign : MonoBehaviour {
  public TextMesh GuiText;
  public string PrefName;
  private float Amount;
  public bool DisplayAsTime;



  public void  Awake (){

  
   Amount = PlayerPrefs.GetInt(PrefName);
    
    if(Amount > 9999999 && !DisplayAsTime){
      Amount = 9999999;
    }
    
    if(DisplayAsTime){
        // 359999 seconds is 99:59:59, the most that two-digit hours can show; for example, 3725
        // shows 01:02:05.
        if(Amount > 359999)Amount = 359999;
        
        int hours = Mathf.FloorToInt(Amount / 3600);
        int minutes = Mathf.FloorToInt(Amount % 3600 / 60);
        int seconds = Mathf.FloorToInt(Amount % 60);
       
       var prettyTime = string.Format ("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
       GuiText.text = string.Empty + prettyTime;
    }else {
      GuiText.text = string.Empty + Amount;
    }

  }
}
