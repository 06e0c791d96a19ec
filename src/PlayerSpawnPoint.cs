/*
 * Spawns one copy of the assigned prefab at this object's position, unrotated, when the scene
 * starts.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class PlayerSpawnPoint : MonoBehaviour
{
  public Transform prefab;

  public virtual void Start()
  {
    UnityEngine.Object.Instantiate(this.prefab, this.transform.position, Quaternion.identity);
  }

  public virtual void Main()
  {
  }
}
