using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour {

public TextMesh Display;
public float countDownSeconds;
public bool countDown = true;
public string LevelToLoad;

private int startTime;
private float restSeconds;
private int displayMinutes;
private TextMesh DropShadowText;

public static float timeLeft;
public static string lapTime;
public static float totalTime;


  public void  Start (){
      displayMinutes = 0;
      // Rounded down, so elapsed time can start up to just under a second ahead.
      startTime = Mathf.FloorToInt(Time.time);
      if(!countDown)countDownSeconds = 0;
  }
  
  public void  Update (){

    var timePass = Time.time - startTime;

    if(!countDown)
    {
         timeLeft = countDownSeconds + timePass;
         //Count Up
         displayMinutes = Mathf.FloorToInt((timePass + countDownSeconds)/60);

    }else {
         timeLeft = countDownSeconds - timePass;
         //Count Down
         displayMinutes = Mathf.FloorToInt(timeLeft/60);

         // Once the count down goes below zero the next level loads; the gun range level first
         // sets the saved gun back to the default. The time is saved at zero left, so the results
         // read this run and not the last level's.
         if(timeLeft < 0){
         
           //Load next level automatically when timer hits 0
           if(LevelManager.GunRangeLevel)PlayerPrefs.SetInt("CurrentGun",GunRangeController.defaultGun);
           timeLeft = 0;
           GameObject.Find("RunTimeScripts").SendMessage("CalculateTime");
           Application.LoadLevel(LevelToLoad);
        }
    }


    // Rounds to three decimals, then takes off whole minutes, e.g. 75.2 seconds shows 15.2.
    var prettyDecimal  = Mathf.Round(timeLeft * Mathf.Pow(10,3))/Mathf.Pow(10,3);
    
    if(prettyDecimal >= 60) prettyDecimal -= (60 * displayMinutes);

    // Only argument 1 is printed; minutes are passed but not shown.
    var prettyTime = string.Format ("{1:00.0}", displayMinutes, prettyDecimal);
    

    Display.text = prettyTime;
  
  }
  
  
}
