/*
 * Shows one TextMessage string, picked at random, on this object's TextMesh in Awake, but only
 * when the language is English.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomText : MonoBehaviour
{
  public string[] TextMessage;
  private TextMesh TextMeshComponent;

  public virtual void Awake()
  {
    this.TextMeshComponent = (TextMesh) this.gameObject.GetComponent(typeof (TextMesh));
    if (Language.useLang != LanguageCode.English)
      return;
    int index = UnityEngine.Random.Range(0, this.TextMessage.Length);
    this.TextMeshComponent.text = string.Empty + this.TextMessage[index];
  }

  public virtual void Main()
  {
  }
}
