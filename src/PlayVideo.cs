/*
 * On Awake, turns the screen to match whichever landscape side the device is held in. It then
 * plays the movie VideoName full screen on black with hidden controls, unless the PlayVideos
 * preference is turned off.
 */
using UnityEngine;

[System.Serializable]
public class PlayVideo : MonoBehaviour {

    public string VideoName;
    
    public virtual void Awake() {
        if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
           Screen.orientation = ScreenOrientation.LandscapeLeft;
        else if(Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
            Screen.orientation = ScreenOrientation.LandscapeRight;
        
        // A missing PlayVideos key counts as enabled, so videos play until a value other than 1 is
        // saved.
        if (!PlayerPrefs.HasKey("PlayVideos") || PlayerPrefs.GetInt("PlayVideos") == 1)
            iPhoneUtils.PlayMovie(VideoName, Color.black, iPhoneMovieControlMode.Hidden);
    }
}
