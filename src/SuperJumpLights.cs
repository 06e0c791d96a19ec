/*
 * A trigger-driven light: entering fades its tint from black up to the colour read in Awake and
 * tells the player to activate its ramp shield. Leaving starts a fade back to black and
 * deactivates the shield. Update scrolls the texture and runs whichever fade is set, and it hides
 * the renderer once black is reached.
 */
using UnityEngine;

[System.Serializable]
public class SuperJumpLights : MonoBehaviour {
  
  public void  Awake (){

    DefaultColor = renderer.material.GetColor("_TintColor");
    renderer.enabled = false;
    Active = false;
  }
  
  
 
  public void  OnTriggerEnter (){
      
    FadeIn = true;
    FadeOut = false;
    Active = true;
    CurrentColor = Color.black;
    renderer.enabled = true;

    LevelManager.player.SendMessage("ActivateRampShield");

    
    }

  public void  OnTriggerExit (){
     FadeOut = true;
      FadeIn = false;
     LevelManager.player.SendMessage("DeActivateRampShield");
    }
  
  public void  Update (){

    if(!Active)return;
    
    // The offset cycles from 0 to 1 every second, scrolling the texture vertically.
    offsetY = Mathf.Repeat(Time.time, 1);
    
    renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0, offsetY));
    
    if(FadeIn){
      
      CurrentColor = Color.Lerp(CurrentColor,DefaultColor,Time.deltaTime * 10);
      renderer.material.SetColor("_TintColor",CurrentColor);
      if(CurrentColor == DefaultColor)FadeIn = false;
    }
    
    if(FadeOut){
      
      CurrentColor = Color.Lerp(CurrentColor,Color.black,Time.deltaTime * 2);
      renderer.material.SetColor("_TintColor",CurrentColor);
      if(CurrentColor == Color.black){
        FadeOut = false;
        Active = false;
        renderer.enabled = false;
      }
    
    }
    }
    
 private Color DefaultColor;
 private Color CurrentColor;
 private bool FadeIn;
 private bool FadeOut;
 private bool Active;
 private float offsetY;
  
}
