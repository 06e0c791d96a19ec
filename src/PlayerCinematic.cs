/*
 * On Awake, applies the suit texture chosen by the saved CurrentSuit index to the body material of
 * the object named HoverBoard.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCinematic : MonoBehaviour
{
    public Texture2D[] BodyTextures;
    
    private int RobotoSuit;
    private Material BodyMaterial;
    
    // Use this for initialization
    public virtual void Awake()
    {
        RobotoSuit = PlayerPrefs.GetInt("CurrentSuit");
        // Changing the shared material affects every renderer that uses it. A missing CurrentSuit
        // key reads as 0, which picks the first texture.
        BodyMaterial = GameObject.Find("HoverBoard").renderer.sharedMaterials[0];
        BodyMaterial.mainTexture = BodyTextures[RobotoSuit];
    }
}
