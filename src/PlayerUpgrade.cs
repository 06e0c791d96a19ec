/*
 * Drives a shop screen whose item details live in shared static fields. Nothing in this class sets
 * ItemLookAt to true. While ItemLookAt is true, each GUI pass draws put-back and buy buttons,
 * hides the exit button, shows the dimmer and fills the item texts. Otherwise it restores the exit
 * button and clears those texts. A purchase spends coins stored under the PlayerCoins preference,
 * marks the item's own preference as 1 and sends Purchase to the selected object.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerUpgrade : MonoBehaviour
{
  public Vector2 size = new Vector2(60f, 20f);
  public GUIStyle customBuy;
  public GUIStyle customDontBuy;
  public TextMesh PlayerCoinText;
  public TextMesh ObjectTitleText;
  public TextMesh ObjectCostText;
  public TextMesh ObjectDescText;
  public GameObject DimmerObject;
  public AudioClip BackSound;
  public AudioClip PurchaseSound;
  public AudioClip NSFSound;
  public GameObject ExitButton;
  /// <summary>
  /// These statics are shared by every instance, so one component's view of the selected item is
  /// the same as any other's.
  /// </summary>
  public static bool ItemLookAt;
  public static string ObjectTitle;
  public static string ObjectDescription;
  public static int ObjectCost;
  public static GameObject SelectObject;
  public static string PrefName;

  public virtual void Awake()
  {
    this.ObjectTitleText.text = string.Empty;
    this.ObjectCostText.text = string.Empty;
    this.ObjectDescText.text = string.Empty;
    this.DimmerObject.renderer.enabled = false;
    PlayerUpgrade.ItemLookAt = false;
    // Adding the stored coin count to an empty string turns it into label text; a missing
    // PlayerCoins key reads as 0.
    this.PlayerCoinText.text = (string.Empty + PlayerPrefs.GetInt("PlayerCoins"));
  }

  public virtual void OnGUI()
  {
    if (PlayerUpgrade.ItemLookAt)
    {
      // Both width and height come from Screen.width, so the buttons stay square whatever the
      // aspect ratio.
      if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.width * 0.2f), string.Empty, this.customDontBuy))
      {
        PlayerUpgrade.SelectObject.SendMessage("PutBack");
        this.audio.PlayOneShot(this.BackSound);
      }
      if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.width * 0.2f), string.Empty, this.customBuy))
      {
        // Equal coins are enough: with 100 coins and a cost of 100 the purchase goes through and
        // leaves 0.
        if (PlayerPrefs.GetInt("PlayerCoins") >= PlayerUpgrade.ObjectCost)
        {
          // The item's preference is written before coins are deducted, and the label is then
          // refreshed from the stored value rather than from the local result.
          PlayerPrefs.SetInt(PlayerUpgrade.PrefName, 1);
          int coinsLeft = PlayerPrefs.GetInt("PlayerCoins") - PlayerUpgrade.ObjectCost;
          PlayerPrefs.SetInt("PlayerCoins", coinsLeft);
          this.PlayerCoinText.text = (string.Empty + PlayerPrefs.GetInt("PlayerCoins"));
          PlayerUpgrade.SelectObject.SendMessage("Purchase");
          this.audio.PlayOneShot(this.PurchaseSound);
        }
        else
          this.audio.PlayOneShot(this.NSFSound);
      }
      ((NavButton) this.ExitButton.GetComponent(typeof (NavButton))).Visible = false;
      this.DimmerObject.renderer.enabled = true;
      // Title and description are written only for English; for other languages these meshes keep
      // whatever text they already hold.
      if (Language.useLang == LanguageCode.English)
      {
        this.ObjectTitleText.text = PlayerUpgrade.ObjectTitle;
        this.ObjectDescText.text = PlayerUpgrade.ObjectDescription;
      }
      // The localized COST prefix is set first, then French, Korean, Japanese and Chinese
      // overwrite it with the bare number; the early return only skips the Chinese overwrite.
      this.ObjectCostText.text = Language.Get("COST") + PlayerUpgrade.ObjectCost;
      if (Language.useLang == LanguageCode.French)
        this.ObjectCostText.text = string.Empty + PlayerUpgrade.ObjectCost;
      if (Language.useLang == LanguageCode.Korean)
        this.ObjectCostText.text = string.Empty + PlayerUpgrade.ObjectCost;
      if (Language.useLang == LanguageCode.Japanese)
        this.ObjectCostText.text = string.Empty + PlayerUpgrade.ObjectCost;
      if (Language.useLang != LanguageCode.Chinese)
        return;
      this.ObjectCostText.text = string.Empty + PlayerUpgrade.ObjectCost;
    }
    else
    {
      ((NavButton) this.ExitButton.GetComponent(typeof (NavButton))).Visible = true;
      this.DimmerObject.renderer.enabled = false;
      this.ObjectTitleText.text = string.Empty;
      this.ObjectCostText.text = string.Empty;
      this.ObjectDescText.text = string.Empty;
    }
  }

  public virtual void Main()
  {
  }
}
