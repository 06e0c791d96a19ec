/*
 * Blends the renderer's material colour back and forth between colorStart and colorEnd, one full
 * sweep every duration seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class PulseColor : MonoBehaviour
{
  public Color colorStart = Color.white;
  public Color colorEnd = Color.grey;
  public float duration = 1f;

  public virtual void Update()
  {
    float blend = Mathf.PingPong(Time.time, this.duration) / this.duration;
    this.transform.renderer.material.color = Color.Lerp(this.colorStart, this.colorEnd, blend);
  }

  public virtual void Main()
  {
  }
}
