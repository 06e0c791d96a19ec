/*
 * A component with no behaviour; its only method is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class PointCounter : MonoBehaviour
{
  public virtual void Main()
  {
  }
}
