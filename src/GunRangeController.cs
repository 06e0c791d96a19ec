/*
 * Resets the shared Points score and saves the stored CurrentGun in defaultGun before forcing it
 * to 4. Start then tells the player to change gun, and Update shows Points on Display.
 */
using UnityEngine;

[System.Serializable]
public class GunRangeController : MonoBehaviour
{
	public TextMesh Display;
	public static int Points = 0;
	public static int defaultGun = 0;
	
	public GunRangeController() {}
	
	public virtual void Awake() 
	{
		Points = 0;
		defaultGun = PlayerPrefs.GetInt("CurrentGun");
		PlayerPrefs.SetInt("CurrentGun",4);
	}
	
	public virtual void Start() 
	{
		LevelManager.player.SendMessage("ChangeGun");
	}
	
	public virtual void Update() 
	{
		Display.text = string.Empty + Points;
	}
	
	static GunRangeController() {}
}
