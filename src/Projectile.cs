/*
 * Handles enemy projectiles. Plain shots destroy themselves after lifeAmount seconds or on their
 * first collision, leaving sparks. Bombs flash red, are not removed by collisions and explode when
 * their timer runs out. Shots flagged Explosion also spawn a blast on each collision, which
 * damages the player within BlastRadius and shakes NoiseNode. Damage is sent to
 * LevelManager.player as a negative TakeDamage value after PlayerControl.HitDirection is set.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class Projectile : MonoBehaviour
{
  public float lifeAmount = 5f;
  public float DamageAmount = 1f;
  public bool Bomb;
  public bool Explosion;
  public bool Laser;
  public Transform SparkFX;
  public Transform BlastFX;
  public int BlastRadius = 20;
  private GameObject ShakeNode;
  private int BombCounter;

  public virtual IEnumerator Start()
  {
    // NoiseNode is looked up only for explosive shots, the only ones that call Blast from a
    // collision.
    if (this.Explosion)
      this.ShakeNode = GameObject.Find("NoiseNode");
    if (!this.Bomb)
    {
      UnityEngine.Object.Destroy(this.gameObject, this.lifeAmount);
    }
    else
    {
      // A bomb is removed only here, after the delay; collisions never destroy it.
      yield return new WaitForSeconds(this.lifeAmount);
      this.Explode();
    }
  }

  public virtual void FixedUpdate()
  {
    if (!this.Bomb)
      return;
    // The blend goes 0 to 1 and back every 0.4 seconds, pulsing the bomb between red and dark red.
    float lerp = Mathf.PingPong(Time.time, 0.2f) / 0.2f;
    this.renderer.materials[0].color = Color.Lerp(Color.red, new Color(0.25f, 0.0f, 0.0f), lerp);
  }

  public virtual void OnCollisionEnter(Collision collision)
  {
    // The first contact's normal x picks the direction the player is knocked.
    ContactPoint contactPoint = collision.contacts[0];
    if (collision.gameObject.tag == "Player")
    {
      this.rigidbody.velocity = Vector3.zero;
      PlayerControl.HitDirection = (int) Mathf.Sign(contactPoint.normal.x);
      LevelManager.player.SendMessage("TakeDamage", (float) (-1.0 * this.DamageAmount));
    }
    // An Explosion shot that hits the player sends TakeDamage above and again from Blast when it
    // is within BlastRadius.
    if (this.Explosion)
      this.Blast();
    if (!this.Bomb)
    {
      this.MakeSparks();
      UnityEngine.Object.Destroy(this.gameObject);
    }
  }

  public virtual void Blast()
  {
    UnityEngine.Object.Instantiate(this.BlastFX, this.transform.position, Quaternion.identity);
    if (Vector3.Distance(this.transform.position, LevelManager.playerTransform.position) < this.BlastRadius)
      this.DamagePlayer(this.transform.position, this.DamageAmount);
    this.ShakeNode.SendMessage("NoiseTimed", 0.5f);
  }

  public virtual void DamagePlayer(Vector3 DamagePosition, float DamageAmount)
  {
    int side = -1;
    // The side is 1 when the player is left of the damage point, otherwise -1.
    if (LevelManager.playerTransform.position.x < DamagePosition.x)
      side = 1;
    PlayerControl.HitDirection = (int) Mathf.Sign(side);
    LevelManager.player.SendMessage("TakeDamage", (float) (-1.0 * DamageAmount));
  }

  public virtual void MakeSparks()
  {
    Transform spark = null;
    for (int index = 0; index < 3; ++index)
    {
      spark = (Transform) UnityEngine.Object.Instantiate(this.SparkFX, this.transform.position, Quaternion.identity);
      Physics.IgnoreCollision(spark.gameObject.collider, this.collider);
      // Vertical speed is 40 to 79, since integer Range excludes the maximum. Its sign points away
      // from gravity, so sparks fly up relative to gravity.
      spark.rigidbody.velocity = new Vector3(UnityEngine.Random.Range(-30, 30), UnityEngine.Random.Range(40, 80) * -Mathf.Sign(Physics.gravity.y), UnityEngine.Random.Range(-20, 20));
      UnityEngine.Object.Destroy(spark.gameObject, UnityEngine.Random.Range(0.8f, 1.2f));
    }
  }

  public virtual void Explode()
  {
    UnityEngine.Object.Instantiate(this.BlastFX, this.transform.position, Quaternion.identity);
    UnityEngine.Object.Destroy(this.gameObject);
  }

  public virtual void ProjectileDeath()
  {
  }

  public virtual void Main()
  {
  }
}
