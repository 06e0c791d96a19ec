/*
 * Writes the default saved progress and settings into PlayerPrefs the first time the game runs,
 * and offers a second routine that overwrites the same keys with everything unlocked. Awake uses
 * the "Continue" key as the marker of an existing save. NewGameSetUp runs only when that key is
 * absent, and it sets "Continue" to 1 itself, so the defaults are written once per install.
 * NewGameSetUp ends by calling GetIOS_Device, which overwrites the "FogOn" value written just
 * before, so the device check sets the final fog value. UnlockAll is not called from this class,
 * and it leaves several settings untouched.
 */
using System;

[Serializable]
public class ResetPlayerData : UnityEngine.MonoBehaviour
{
    public ResetPlayerData()
    {
    }

    /// <summary>
    /// Runs in Awake rather than Start, so the keys are written before any Start in the scene runs.
    /// </summary>
    public virtual void Awake()
    {
        // An existing save is left alone whatever its values. Only a missing "Continue" key
        // triggers the defaults.
        if (!UnityEngine.PlayerPrefs.HasKey("Continue"))
            NewGameSetUp();
        // Records the scene name under "BackButton" only on the title menu. In any other scene
        // that key keeps its earlier value.
        if (UnityEngine.Application.loadedLevelName == "TitleMenu")
            UnityEngine.PlayerPrefs.SetString("BackButton", UnityEngine.Application.loadedLevelName);
    }

    /// <summary>
    /// Writes every default in one pass. Keys not listed here keep their values. Calling it on an
    /// existing save sets progress, statistics, coins and points back to their starting values.
    /// </summary>
    public virtual void NewGameSetUp()
    {
        UnityEngine.PlayerPrefs.SetInt("PlayVideos", 0);
        UnityEngine.PlayerPrefs.SetInt("Continue", 1);
        UnityEngine.PlayerPrefs.SetInt("Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("IntroVideo", 1);

        UnityEngine.PlayerPrefs.SetInt("ShieldTutorial", 0); 
        UnityEngine.PlayerPrefs.SetString("BackButton", "TitleMenu");
        UnityEngine.PlayerPrefs.SetInt("MusicStartTime", 0);
        UnityEngine.PlayerPrefs.SetFloat("ThumbstickMovement", 0.2f);
        UnityEngine.PlayerPrefs.SetFloat("ButtonVisible", 0.5f);
        UnityEngine.PlayerPrefs.SetFloat("MusicVolume", 0.8f);
        // This 1.0 never survives the call, because GetIOS_Device at the end rewrites FogOn.
        UnityEngine.PlayerPrefs.SetFloat("FogOn", 1.0f);
        UnityEngine.PlayerPrefs.SetFloat("CameraDistance", 1.0f);
        UnityEngine.PlayerPrefs.SetInt("JoystickControls", 0);
        UnityEngine.PlayerPrefs.SetInt("TotalTimePlayed", 0);
        UnityEngine.PlayerPrefs.SetInt("TotalEnemiesDestroyed", 0);
        UnityEngine.PlayerPrefs.SetInt("TotalAttempts", 1);
        // Only the basic "Gun" starts owned at 1. The other weapon flags start at 0, and
        // CurrentGun and CurrentSuit select index 0.
        UnityEngine.PlayerPrefs.SetInt("Gun", 1);
        UnityEngine.PlayerPrefs.SetInt("Laser", 0);
        UnityEngine.PlayerPrefs.SetInt("Shotgun", 0);
        UnityEngine.PlayerPrefs.SetInt("DoubleLaser", 0);
        UnityEngine.PlayerPrefs.SetInt("Bazooka", 0);
        UnityEngine.PlayerPrefs.SetInt("CurrentGun", 0);
        UnityEngine.PlayerPrefs.SetInt("CurrentSuit", 0);
        UnityEngine.PlayerPrefs.SetInt("HasShield", 0);
        UnityEngine.PlayerPrefs.SetInt("PlayerCoins", 0);
        UnityEngine.PlayerPrefs.SetInt("PlayerPoints", 0);

        // Level flags: only Level0-1 and Level1-1 start at 1, together with WorldMap and "SKATE
        // SHOP", and every other level starts at 0. Keys are matched as exact strings, so a reader
        // must use the same spelling, including the space in "SKATE SHOP".
        UnityEngine.PlayerPrefs.SetInt("WorldMap", 1);
        UnityEngine.PlayerPrefs.SetInt("SKATE SHOP", 1);
        UnityEngine.PlayerPrefs.SetInt("Level0-1", 1);
        UnityEngine.PlayerPrefs.SetInt("Level0-2", 0);
        UnityEngine.PlayerPrefs.SetInt("Level0-3", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-1", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-2", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-3", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-4", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-5", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-6", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-7", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-8", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-9", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-10", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-1", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-2", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-3", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-4", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-5", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-6", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-7", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-8", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-9", 0);
        UnityEngine.PlayerPrefs.SetInt("Level2-10", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-1", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-2", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-3", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-4", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-5", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-6", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-7", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-8", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-9", 0);
        UnityEngine.PlayerPrefs.SetInt("Level3-10", 0);

        // Must stay after the FogOn default above, since it overwrites that key.
        GetIOS_Device();
    }

    /// <summary>
    /// Sets FogOn to 1.0 only on the two iPad generations named in the check. Every other value of
    /// iPhoneSettings.generation gives 0.
    /// </summary>
    public virtual void GetIOS_Device()
    {
        if (UnityEngine.iPhoneSettings.generation == UnityEngine.iPhoneGeneration.iPad1Gen || UnityEngine.iPhoneSettings.generation == UnityEngine.iPhoneGeneration.iPad2Gen)
            UnityEngine.PlayerPrefs.SetFloat("FogOn", 1.0f);
        else
            UnityEngine.PlayerPrefs.SetFloat("FogOn", 0);
    }

    /// <summary>
    /// Overwrites saved data with an all-unlocked state: every weapon flag set to 1, every level
    /// from Level1-1 to Level3-10 set to 1, and fixed statistics, coins and points. It never writes
    /// PlayVideos, Tutorial, IntroVideo, ShieldTutorial, FogOn, CameraDistance, JoystickControls or
    /// HasShield, so those keep their current values.
    /// </summary>
    public virtual void UnlockAll()
    {
        // MonoBehaviour.print writes this line to the Unity console log.
        print("UNLOCK ALL!!!!");
        UnityEngine.PlayerPrefs.SetInt("Continue", 1);
        UnityEngine.PlayerPrefs.SetString("BackButton", "TitleMenu");
        UnityEngine.PlayerPrefs.SetInt("MusicStartTime", 0);
        UnityEngine.PlayerPrefs.SetFloat("ThumbstickMovement", 0.2f);
        UnityEngine.PlayerPrefs.SetFloat("ButtonVisible", 0.5f);
        UnityEngine.PlayerPrefs.SetFloat("MusicVolume", 0.8f);
        UnityEngine.PlayerPrefs.SetInt("TotalTimePlayed", 123123);
        UnityEngine.PlayerPrefs.SetInt("TotalEnemiesDestroyed", 3453);
        UnityEngine.PlayerPrefs.SetInt("TotalAttempts", 657);
        UnityEngine.PlayerPrefs.SetInt("Gun", 1);
        UnityEngine.PlayerPrefs.SetInt("Laser", 1);
        UnityEngine.PlayerPrefs.SetInt("Shotgun", 1);
        UnityEngine.PlayerPrefs.SetInt("DoubleLaser", 1);
        UnityEngine.PlayerPrefs.SetInt("Bazooka", 1);
        UnityEngine.PlayerPrefs.SetInt("CurrentGun", 0);
        UnityEngine.PlayerPrefs.SetInt("CurrentSuit", 0);
        UnityEngine.PlayerPrefs.SetInt("PlayerCoins", 5000);
        UnityEngine.PlayerPrefs.SetInt("PlayerPoints", 7657856);

        // Level0-2 and Level0-3 stay at 0 even here, so only the world 1 to 3 levels are fully
        // unlocked.
        UnityEngine.PlayerPrefs.SetInt("WorldMap", 1);
        UnityEngine.PlayerPrefs.SetInt("SKATE SHOP", 1);
        UnityEngine.PlayerPrefs.SetInt("Level0-1", 1);
        UnityEngine.PlayerPrefs.SetInt("Level0-2", 0);
        UnityEngine.PlayerPrefs.SetInt("Level0-3", 0);
        UnityEngine.PlayerPrefs.SetInt("Level1-1", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-2", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-3", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-4", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-5", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-6", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-7", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-8", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-9", 1);
        UnityEngine.PlayerPrefs.SetInt("Level1-10", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-1", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-2", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-3", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-4", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-5", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-6", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-7", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-8", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-9", 1);
        UnityEngine.PlayerPrefs.SetInt("Level2-10", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-1", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-2", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-3", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-4", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-5", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-6", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-7", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-8", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-9", 1);
        UnityEngine.PlayerPrefs.SetInt("Level3-10", 1);
    }

    public virtual void Main()
    {
    }
}
