/*
 * Puts this object's rigidbody to sleep on Awake, so it starts at rest.
 */
using System;

[Serializable]
public class RigidBodySleep : UnityEngine.MonoBehaviour
{
    public RigidBodySleep()
    {
    }

    public virtual void Awake() => rigidbody.Sleep();

    public virtual void Main()
    {
    }
}
