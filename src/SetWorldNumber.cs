/*
 * On Start, saves CurrentWorld as "WorldMap" and copies it into NewGameButton.World. It also
 * records this scene as the "BackButton" target, zeroes "LeaderBoardID" and clears
 * PlayerControl.Halfway.
 */
using System;

[Serializable]
public class SetWorldNumber : UnityEngine.MonoBehaviour
{
    public int CurrentWorld;

    public SetWorldNumber()
    {
    }

    public virtual void Start()
    {
        UnityEngine.PlayerPrefs.SetInt("WorldMap", CurrentWorld);
        NewGameButton.World = UnityEngine.PlayerPrefs.GetInt("WorldMap");
        UnityEngine.PlayerPrefs.SetString("BackButton", UnityEngine.Application.loadedLevelName);
        UnityEngine.PlayerPrefs.SetInt("LeaderBoardID", 0);
        PlayerControl.Halfway = false;
    }

    public virtual void Main()
    {
    }
}
