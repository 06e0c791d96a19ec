/*
 * Pickups touching the platform stop and lose gravity; a player touch sets the platform's mass to
 * 2 and its drag to 0.
 */
using UnityEngine;

[System.Serializable]
public class FallingPlatform : MonoBehaviour {

	
	
	public void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.CompareTag("PickUp"))
		{
			collision.gameObject.rigidbody.velocity = Vector3.zero;
			collision.gameObject.rigidbody.useGravity = false;
		}
		
		if (collision.gameObject.CompareTag("Player"))
		{
			rigidbody.mass = 2;
			rigidbody.drag = 0;
		}
	}
}
