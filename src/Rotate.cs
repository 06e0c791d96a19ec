/*
 * Spins the object by Direction times Speed degrees per second. Visibility callbacks switch the
 * component on and off, so it rotates only while a renderer can see it.
 */
using System;

[Serializable]
public class Rotate : UnityEngine.MonoBehaviour
{
    public int Speed;

    public UnityEngine.Vector3 Direction;
   
    public Rotate() => Speed = 30;

    public virtual void Update() => transform.Rotate(Direction * UnityEngine.Time.deltaTime * Speed);

    public virtual void OnBecameVisible() => enabled = true;

    public virtual void OnBecameInvisible() => enabled = false;

    public virtual void Main()
    {
    }
}
