/*
 * On creation, sends NoiseTimed (1 s) to LevelManager.NoiseNode, throws debris and six sparks
 * outward, and removes its collider after 0.5 s and itself after 3 s. While the collider exists,
 * any body entering it gets an explosion force, and the player also takes DamageAmount.
 */
using UnityEngine;

[System.Serializable]
public class Explosion : MonoBehaviour {

	public Transform[] DeathObject;

	public Transform SparkFX;
	public int DamageAmount = 2;
	
	
	public void Start ()
	{
		LevelManager.NoiseNode.SendMessage("NoiseTimed", 1f);
		// Removing the collider limits the damaging trigger to its first half second.
		Destroy(collider,0.5f);
		Destroy(gameObject,3f);
		Transform DebrisObject;
		for (int i = 0; i < DeathObject.Length; i++)
		{
			DebrisObject = (Transform)Instantiate(DeathObject[i], transform.position, Quaternion.identity);
			DebrisObject.rigidbody.velocity		= 		new Vector3(Random.Range(-1f,1f),Random.Range(0.2f,1f),Random.Range(-1f,1f)) * 150;
			DebrisObject.rigidbody.angularVelocity	=	new Vector3(Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f),Random.Range(-0.5f,0.5f)) * 150;	
			Physics.IgnoreCollision(DebrisObject.gameObject.collider,LevelManager.player.collider);
			Destroy(DebrisObject.gameObject, 3);
		}
		MakeSparks();
	}
	
	public void MakeSparks ()
	{
		Transform SparkObject;
		int MaxSparks = 6;
		for (int i = 0; i < MaxSparks; i++)
		{
			SparkObject = (Transform)Instantiate(SparkFX, transform.position, Quaternion.identity);
			Physics.IgnoreCollision(SparkObject.gameObject.collider, collider);
			// The y speed of 80–120 takes the sign opposite to gravity, so sparks fly away from
			// the floor in either gravity direction.
			SparkObject.rigidbody.velocity = new Vector3(Random.Range(-30,30),Random.Range(80,120) * -Mathf.Sign(Physics.gravity.y),Random.Range(-20,20));
			Destroy(SparkObject.gameObject, Random.Range(2f, 3f));
		}		
	}
	
	public void OnTriggerEnter (Collider other)
	{
		other.gameObject.rigidbody.AddExplosionForce(100, transform.position, 10, 3);
		if (other.gameObject.tag == "Player")
		{					
			PlayerControl.HitDirection = -1;
			if (LevelManager.playerTransform.position.x < transform.position.x) PlayerControl.HitDirection = 1;
			// Damage is sent negated, the same convention the enemy uses when it hurts the player.
			LevelManager.player.SendMessage("TakeDamage", (float)(0 - DamageAmount));
		}
	}	
	
}
