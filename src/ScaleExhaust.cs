/*
 * Pulses the object's x scale around its starting width, while y and z stay unchanged.
 */
using System;

[Serializable]
public class ScaleExhaust : UnityEngine.MonoBehaviour
{
    public float Speed;

    public float Amount;

    private float DefaultScale;

    public ScaleExhaust()
    {
        Speed = 0.25f;
        Amount = 0.5f;
    }

    /// <summary>
    /// The starting x is captured once here, and every pulse is measured from it.
    /// </summary>
    public virtual void Start() => DefaultScale = transform.localScale.x;

    public virtual void Update()
    {
        // PingPong moves between 0 and Speed, so x runs from DefaultScale to DefaultScale + Speed
        // * Amount and back. With the defaults 0.25 and 0.5, x rises by up to 0.125 over a 0.5 s
        // cycle.
        float newScaleX = UnityEngine.Mathf.PingPong(UnityEngine.Time.time, Speed) * Amount + DefaultScale;
        UnityEngine.Vector3 scale = transform.localScale;
        scale.x = newScaleX;
        transform.localScale = scale;
    }

    public virtual void Main()
    {
    }
}
