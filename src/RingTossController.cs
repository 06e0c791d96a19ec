/*
 * Holds the ring-toss score in a static field, so RingToss instances can add to it. Awake zeroes
 * it, and Display shows it every frame.
 */
using System;

[Serializable]
public class RingTossController : UnityEngine.MonoBehaviour
{
    public UnityEngine.TextMesh Display;

    public static int Points;

    static RingTossController()
    {
    }

    public virtual void Awake() => Points = 0;

    public virtual void Update() => Display.text = Points.ToString();

    public virtual void Main()
    {
    }
}
