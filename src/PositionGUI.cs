/*
 * Places a GUITexture once in Awake by turning percentage and padding fields into pixel values
 * scaled to the screen width. Screens under 1000 pixels wide use separate percentages and a size
 * multiplier. It can also set the texture's alpha from a preference, and it deactivates a
 * ThumbStickBG object when joystick controls are off.
 */
using System;
using UnityEngine;

[Serializable]
public class PositionGUI : MonoBehaviour
{
  public int percentageX;
  public int percentageY;
  public int paddingX;
  public int paddingY;
  public int smallScreenPercentageX;
  public int smallScreenPercentageY;
  public float sizeModifier;
  public bool UsePlayerPrefs;
  private float sizeX;
  private float sizeY;
  private GUITexture GUIObject;

  public PositionGUI()
  {
    this.paddingX = 10;
    this.paddingY = 10;
    this.sizeModifier = 1f;
  }

  public virtual void Awake()
  {
    if (this.UsePlayerPrefs)
    {
      this.GUIObject = (GUITexture) this.GetComponent(typeof (GUITexture));
      // The stored preference is doubled, so a saved 0.25 gives alpha 0.5.
      float alpha = PlayerPrefs.GetFloat("ButtonVisible") * 2f;
      Color color = this.GUIObject.color;
      color.a = alpha;
      this.GUIObject.color = color;
    }
    int joystickControls = PlayerPrefs.GetInt("JoystickControls");
    if (this.gameObject.name == "ThumbStickBG" && joystickControls == 0)
      this.gameObject.active = false;
    // The percentage fields are overwritten with pixel positions, e.g. 10 percent of an 800-wide
    // screen becomes 80.
    this.percentageX = Screen.width * this.percentageX / 100;
    this.percentageY = Screen.height * this.percentageY / 100;
    // Size and padding scale with width relative to 1000: at width 500 a 64-pixel inset becomes 32
    // and padding 10 becomes 5.
    this.sizeX = Screen.width / 1000f * this.guiTexture.pixelInset.width;
    this.sizeY = Screen.width / 1000f * this.guiTexture.pixelInset.height;
    this.paddingX = (int) (Screen.width / 1000.0 * this.paddingX);
    this.paddingY = (int) (Screen.width / 1000.0 * this.paddingY);
    // On narrow screens the position is recomputed from the small-screen percentages, replacing
    // the values just set.
    if (Screen.width < 1000)
    {
      this.percentageX = Screen.width * this.smallScreenPercentageX / 100;
      this.percentageY = Screen.height * this.smallScreenPercentageY / 100;
      this.sizeX *= this.sizeModifier;
      this.sizeY *= this.sizeModifier;
    }
    this.guiTexture.pixelInset = new Rect(this.percentageX + this.paddingX, this.percentageY + this.paddingY, this.sizeX, this.sizeY);
  }

  public virtual void Main()
  {
  }
}
