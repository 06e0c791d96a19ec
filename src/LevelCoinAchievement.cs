/*
 * Picks this object's material from the integer saved under the Level key. 2 gives bronze, 3
 * silver and 4 gold. Any other value, including a missing key read as 0, leaves the material as it
 * is.
 */
using UnityEngine;

[System.Serializable]
public class LevelCoinAchievement : MonoBehaviour
{
	public string Level;
	public Material BronzeMaterial;
	public Material SilverMaterial;
	public Material GoldMaterial;
	
	public virtual void Awake() 
	{
		if (PlayerPrefs.GetInt(Level) == 2)
		{
			gameObject.renderer.material = BronzeMaterial;
		}
		if (PlayerPrefs.GetInt(Level) == 3)
		{
			gameObject.renderer.material = SilverMaterial;
		}
		if (PlayerPrefs.GetInt(Level) == 4)
		{
			gameObject.renderer.material = GoldMaterial;
		}
	}
}
