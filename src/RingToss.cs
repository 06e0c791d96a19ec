/*
 * Drives a ring-toss object. Whenever it is below y = -100, Toss sets its velocity to straight up
 * at Force and gives it a random spin about z. Anything entering its trigger plays the audio,
 * spawns HitFX at the ring, adds Points to the shared RingTossController.Points total and is
 * destroyed.
 */
using System;

[Serializable]
public class RingToss : UnityEngine.MonoBehaviour
{
    public int Points;

    public int Force;

    public UnityEngine.Transform HitFX;

    public RingToss()
    {
        Points = 1;
        Force = 300;
    }

    public virtual void Update()
    {
        if (!(transform.position.y >= -100))
            Toss();
    }

    public virtual void Toss()
    {
        rigidbody.velocity = UnityEngine.Vector3.zero;
        rigidbody.velocity = new UnityEngine.Vector3(0, Force, 0);
        rigidbody.angularVelocity = UnityEngine.Vector3.zero;
        rigidbody.angularVelocity = new UnityEngine.Vector3(0, 0, UnityEngine.Random.Range(-10, 10));
    }

    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        audio.Play();
        UnityEngine.Object.Instantiate(HitFX, transform.position, UnityEngine.Quaternion.identity);
        RingTossController.Points = RingTossController.Points + Points;
        UnityEngine.Object.Destroy(other.gameObject);

    }

    public virtual void Main()
    {

    }
}
