/*
 * Runs a player shot that bounces until its hit budget lifeAmount drops to 0 or lifeTime seconds
 * pass. Each collision plays its sound and, when the FogOn preference is exactly 1, throws
 * SparkAmount sparks. Dying by budget or timer emits a particle burst, while leaving the borders
 * destroys the shot without one.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class ProjectilePlayer : MonoBehaviour
{
  public ParticleEmitter DeathFXEmitter;
  public ParticleEmitter EnergyBallFX;
  public Renderer EnergyBallBullet;
  public float lifeAmount = 5f;
  public float lifeTime = 5f;
  public int SparkAmount = 3;
  private Transform SparkFXResource;
  private Transform InstantiatedSparkFX;
  private float EffectsOn;

  public virtual void Awake()
  {
    this.SparkFXResource = (Transform) Resources.Load("FX/SparkRB Projectile", typeof (Transform));
    this.EffectsOn = PlayerPrefs.GetFloat("FogOn");
  }

  public virtual IEnumerator Start()
  {
    yield return new WaitForSeconds(this.lifeTime);
    this.ProjectileDeath();
  }

  /// <summary>
  /// The shot is removed once it is more than 50 units past either level border (the left one is
  /// the larger x).
  /// </summary>
  public virtual void Update()
  {
    if (this.transform.position.x < LevelManager.LeftBorder + 50 && this.transform.position.x > LevelManager.RightBorder - 50)
      return;
    UnityEngine.Object.Destroy(this.gameObject);
  }

  public virtual void OnCollisionEnter()
  {
    this.audio.Play();
    // With the default 5, the fifth collision brings lifeAmount to 0 and ends the shot.
    this.lifeAmount -= 1f;
    if (this.EffectsOn == 1.0 && this.SparkAmount > 0)
      this.MakeSparks();
    if (this.lifeAmount > 0.0)
      return;
    this.ProjectileDeath();
  }

  public virtual void MakeSparks()
  {
    for (int index = 0; index < this.SparkAmount; ++index)
    {
      this.InstantiatedSparkFX = (Transform) UnityEngine.Object.Instantiate(this.SparkFXResource, this.transform.position, Quaternion.identity);
      // One random value sets both x and z, so the sparks spread along a diagonal; vertical speed
      // follows GravityDirection.
      int spread = UnityEngine.Random.Range(-50, 50);
      this.InstantiatedSparkFX.rigidbody.velocity = new Vector3(spread, 40 * PlayerControl.GravityDirection, spread);
    }
  }

  public virtual void ProjectileDeath()
  {
    this.DeathFXEmitter.Emit(30);
    // The emitter is detached first so its particles are not destroyed with the shot.
    this.DeathFXEmitter.gameObject.transform.parent = null;
    UnityEngine.Object.Destroy(this.gameObject);
  }

  public virtual void Main()
  {
  }
}
