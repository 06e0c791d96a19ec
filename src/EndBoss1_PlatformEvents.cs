/*
 * Forwards RandomAttack, StartPlatformLift, EndPlatformLift and PlatformIsDown to the EndBoss
 * object by SendMessage, so these events reach EndBoss1's methods of the same names.
 */
using System;
using UnityEngine;

[Serializable]
public class EndBoss1_PlatformEvents : MonoBehaviour {

    public GameObject EndBoss;

    public virtual void RandomAttack() {
        EndBoss.SendMessage("RandomAttack");
    }

    public virtual void StartPlatformLift() {
        EndBoss.SendMessage("StartPlatformLift");
    }

    public virtual void EndPlatformLift() {
        EndBoss.SendMessage("EndPlatformLift");
    }

    public virtual void PlatformIsDown() {
        EndBoss.SendMessage("PlatformIsDown");
    }

    public virtual void Main() {
    }
}
