/*
 * Makes a block that reacts to its first hit by the player or a player projectile. It turns grey,
 * swaps one material's texture to OffMap and launches the pickup that Awake loaded from Resources
 * for its type. Energy and MegaBolt launch one pickup; MultiBolt launches five, 0.2 seconds apart.
 * Spawn heights and vertical velocities are multiplied by PlayerControl.GravityDirection so they
 * follow the current gravity side.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class PowerUpBlock : MonoBehaviour
{
  public PowerUpType type = PowerUpType.MultiBolt;
  public int projectileSpeed = 20;
  public bool invisible;
  public AudioClip HitSound;
  public Texture OffMap;
  public int ScrollMaterialID = 1;
  private bool isOn = true;
  private Transform PickUp;
  private Transform PickUpResource;
  private Renderer VisualObjectRenderer;
  private Transform VisualObject;
  private Vector3 StartPosition;
  private float r;

  public virtual void Awake()
  {
    // Needs a child named VisualBox with a renderer; every visual change to the block goes through
    // it.
    this.VisualObject = this.transform.Find("VisualBox");
    this.VisualObjectRenderer = this.VisualObject.renderer;
    if (this.invisible)
      this.VisualObjectRenderer.enabled = false;
    switch (this.type)
    {
      case PowerUpType.Energy:
        this.PickUpResource = (Transform) Resources.Load("Objects/EnergyCube", typeof (Transform));
        break;
      case PowerUpType.MultiBolt:
        this.PickUpResource = (Transform) Resources.Load("Objects/Coin", typeof (Transform));
        break;
      case PowerUpType.MegaBolt:
        this.PickUpResource = (Transform) Resources.Load("Objects/CoinMega", typeof (Transform));
        break;
    }
  }

  /// <summary>
  /// Unity runs this as a coroutine, so the waits inside spread the launches over time instead of
  /// blocking the frame.
  /// </summary>
  public virtual IEnumerator OnCollisionEnter(Collision collision)
  {
    if (!this.isOn)
      yield break;
    if (!collision.gameObject.CompareTag("Player") && !collision.gameObject.CompareTag("PlayerProjectile"))
      yield break;
    // Cleared before any wait, so hits arriving while pickups are still launching are ignored and
    // the block fires only once.
    this.isOn = false;
    // Shows the box even if it started invisible.
    this.VisualObjectRenderer.enabled = true;
    this.VisualObjectRenderer.material.color = Color.grey;
    this.VisualObjectRenderer.materials[this.ScrollMaterialID].SetTexture("_MainTex", this.OffMap);
    this.audio.PlayOneShot(this.HitSound);
    switch (this.type)
    {
      case PowerUpType.Energy:
        this.VisualObject.animation.Play("BlockHit");
        this.StartPosition = new Vector3(this.transform.position.x, this.transform.position.y + 7 * PlayerControl.GravityDirection, this.transform.position.z);
        this.PickUp = (Transform) UnityEngine.Object.Instantiate(this.PickUpResource, this.StartPosition, Quaternion.identity);
        this.PickUp.audio.Play();
        // The pickup ignores the block's collider for 0.2 seconds so it can leave the block, then
        // collisions between them are restored.
        Physics.IgnoreCollision(this.gameObject.collider, this.PickUp.collider, true);
        // With the default projectileSpeed of 20 the factor is 50, giving a velocity of (-25, 50
        // times GravityDirection, 0).
        this.PickUp.rigidbody.velocity = new Vector3(-0.5f, 1f * PlayerControl.GravityDirection, 0.0f) * (this.projectileSpeed + 30);
        this.PickUp.rigidbody.angularVelocity = new Vector3(0.5f, 0.5f * PlayerControl.GravityDirection, 0.5f) * this.projectileSpeed;
        yield return new WaitForSeconds(0.2f);
        Physics.IgnoreCollision(this.gameObject.collider, this.PickUp.collider, false);
        break;
      case PowerUpType.MultiBolt:
        this.StartPosition = new Vector3(this.transform.position.x, this.transform.position.y + 7 * PlayerControl.GravityDirection, this.transform.position.z);
        float x = 1f;
        for (int i = 0; i < 5; ++i)
        {
          this.VisualObject.animation.Play("BlockHit");
          this.PickUp = (Transform) UnityEngine.Object.Instantiate(this.PickUpResource, this.StartPosition, Quaternion.identity);
          this.PickUp.audio.Play();
          Physics.IgnoreCollision(this.gameObject.collider, this.PickUp.collider, true);
          this.r = UnityEngine.Random.Range(-1f, 1f);
          // x is lowered before use, giving 0.6, 0.2, -0.2, -0.6 and -1.0, so the five coins fan
          // from one side to the other.
          x -= 0.4f;
          this.PickUp.rigidbody.velocity = new Vector3(x, 2 * PlayerControl.GravityDirection, 0.0f) * this.projectileSpeed;
          // One random value drives all three spin axes equally, scaled by twice projectileSpeed.
          this.PickUp.rigidbody.angularVelocity = new Vector3(this.r, this.r, this.r) * (this.projectileSpeed * 2);
          yield return new WaitForSeconds(0.2f);
          Physics.IgnoreCollision(this.gameObject.collider, this.PickUp.collider, false);
        }
        break;
      case PowerUpType.MegaBolt:
        this.VisualObject.animation.Play("BlockHit");
        // The mega coin spawns 12 units out instead of 7 and is doubled in scale below.
        this.StartPosition = new Vector3(this.transform.position.x, this.transform.position.y + 12 * PlayerControl.GravityDirection, this.transform.position.z);
        this.PickUp = (Transform) UnityEngine.Object.Instantiate(this.PickUpResource, this.StartPosition, Quaternion.identity);
        this.PickUp.audio.Play();
        Physics.IgnoreCollision(this.gameObject.collider, this.PickUp.collider, true);
        this.PickUp.localScale = this.PickUp.localScale * 2f;
        this.PickUp.rigidbody.velocity = new Vector3(-0.5f, 1.5f * PlayerControl.GravityDirection, 0.0f) * this.projectileSpeed;
        this.PickUp.rigidbody.angularVelocity = new Vector3(0.0f, 1f, 0.0f) * this.projectileSpeed;
        yield return new WaitForSeconds(0.2f);
        Physics.IgnoreCollision(this.gameObject.collider, this.PickUp.collider, false);
        break;
    }
  }

  public virtual void Main()
  {
  }
}
