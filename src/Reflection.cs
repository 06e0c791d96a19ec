/*
 * Shifts one material's texture offset by the main camera's position times the scroll speeds each
 * frame. The TextureType value's name is used as the shader property, so with default speeds a
 * camera at x 100 gives offset x 50.
 */
using System;
using UnityEngine;

[Serializable]
public class Reflection : MonoBehaviour
{
  public float scrollSpeedX = 0.5f;
  public float scrollSpeedY = 0.5f;
  public int materialID;
  public TextureType Type = TextureType._MainTex;
  private Material[] materials;
  private GameObject player;

  public virtual void Start()
  {
    this.player = GameObject.Find("Player");
  }

  public virtual void Update()
  {
    float x = Camera.main.transform.position.x * this.scrollSpeedX;
    float y = Camera.main.transform.position.y * this.scrollSpeedY;
    this.renderer.materials[this.materialID].SetTextureOffset(this.Type.ToString(), new Vector2(x, y));
  }

  public virtual void Main()
  {
  }
}
