/*
 * Shows the speed of PlayerObject's rigidbody on Display every frame. parseInt truncates it to a
 * whole number, so a speed of 12.7 displays as 12.
 */
using System;
using UnityScript.Lang;


[Serializable]
public class Speedometer : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject PlayerObject;

    public UnityEngine.TextMesh Display;

    public Speedometer()
    {
    }
    
    public virtual void Update() => Display.text = UnityScript.Lang.UnityBuiltins.parseInt(PlayerObject.rigidbody.velocity.magnitude).ToString();

    public virtual void Main()
    {
    }
}
