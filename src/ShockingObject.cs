/*
 * Runs a hazard that switches its shock on and off on a fixed physics-step cycle. Awake finds the
 * child zappers, hides them and stops the audio. FixedUpdate counts steps and flips InflictDamage
 * at the end of each phase, showing or hiding the zappers and starting or stopping the sound
 * together. While the shock is on, a colliding object tagged "Player" gets its hit direction set,
 * and LevelManager.player receives TakeDamage.
 */
using System;

[Serializable]
public class ShockingObject : UnityEngine.MonoBehaviour
{
    public float DamageAmount;

    private int ShockTimer;

    private bool InflictDamage;

    private UnityEngine.Transform Zapper1;

    private UnityEngine.Transform Zapper2;

    private UnityEngine.Transform Zapper3;

    private UnityEngine.Transform Zapper4;

    private bool HasFour;

    public ShockingObject() => DamageAmount = 0.5f;

    public virtual void Awake()
    {
        // Zapper1 and Zapper2 children are required, because their renderers are used below with
        // no check.
        Zapper1 = transform.Find("Zapper1");
        Zapper2 = transform.Find("Zapper2");
        // HasFour is set from Zapper3 alone, so the four-zapper path also needs a Zapper4 child
        // whenever Zapper3 exists.
        if (transform.Find("Zapper3") != null)
        {
            Zapper3 = transform.Find("Zapper3");
            HasFour = true;
        }

        if (transform.Find("Zapper4") != null)
            Zapper4 = transform.Find("Zapper4");
        InflictDamage = false;
        Zapper1.renderer.enabled = false;
        Zapper2.renderer.enabled = false;
        if (HasFour)
        {
            Zapper3.renderer.enabled = false;
            Zapper4.renderer.enabled = false;
        }

        audio.Stop();
        ShockTimer = 0;
    }

    public virtual void FixedUpdate()
    {
        ShockTimer = ShockTimer + 1;
        // The count resets to 0 once it passes 100, so each on or off phase lasts 101 fixed steps,
        // which is about 2 s at a 0.02 s step.
        if (ShockTimer > 100)
        {
            ShockTimer = 0;
            if (InflictDamage)
            {
                InflictDamage = false;
                Zapper1.renderer.enabled = false;
                Zapper2.renderer.enabled = false;
                if (HasFour)
                {
                    Zapper3.renderer.enabled = false;
                    Zapper4.renderer.enabled = false;
                }

                audio.Stop();
            }
            else
            {
                InflictDamage = true;
                Zapper1.renderer.enabled = true;
                Zapper2.renderer.enabled = true;
                if (HasFour)
                {
                    Zapper3.renderer.enabled = true;
                    Zapper4.renderer.enabled = true;
                }

                audio.Play();
            }
        }
    }

    public virtual void OnCollisionStay(UnityEngine.Collision collision)
    {
        UnityEngine.ContactPoint contact = collision.contacts[0];
        if (InflictDamage && collision.gameObject.tag == "Player")
        {
            // Mathf.Sign returns 1 for zero or positive input, so a contact normal x of 0 counts
            // as +1.
            PlayerControl.HitDirection = (int) UnityEngine.Mathf.Sign(contact.normal.x);
            // The damage is sent as a negative amount.
            LevelManager.player.SendMessage("TakeDamage", -DamageAmount);
        }
    }

    public virtual void Main()
    {
    }
}
