using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// When the player or a player projectile hits it, spawns projectiles away from the struck face,
/// then waits 0.3 seconds before it can fire again.
/// </summary>
[Serializable]
public class BulletBlock : MonoBehaviour
{
	public Transform Projectile;
	
	public BulletType type;
	
	public int projectileSpeed;
	
	public Transform VisualObject;
	
	public AudioClip HitSound;
	
	private bool isActive;
	
	public BulletBlock () //Constructor
	{
		type = BulletType.Single;
		projectileSpeed = 20;
		isActive = true;
	}
	
	public virtual IEnumerator OnCollisionEnter (Collision collision) //Sent when an incoming collider makes contact with this object's collider
	{
		// isActive stays false while the cooldown runs, so hits during it do nothing.
		if (isActive) {
			if ((collision.gameObject.tag == "Player") || (collision.gameObject.tag == "PlayerProjectile")) {
				isActive = false;
				VisualObject.animation.Play("BlockHit");
				audio.PlayOneShot(HitSound);
				// Only the first contact point decides the firing direction.
				ContactPoint contact = collision.contacts[0];
				Vector3 direction = default(Vector3);
				// Rounding snaps the normal to one axis, so a side hit fires along X and anything
				// else along Y.
				if (!(Mathf.Abs(Mathf.Round(contact.normal.x)) <= 0)) {
					direction = new Vector3(Mathf.Round(contact.normal.x), 0, 0);
				}
				else {
					direction = new Vector3(0, Mathf.Round(contact.normal.y), 0);
				}
				
				Transform projectile1;
				Transform projectile2;
				Transform projectile3;
				// Projecting onto these diagonals gives half-length vectors; a normal of (0,1,0)
				// becomes (0.5,0.5,0) and (-0.5,0.5,0), a V-shaped spread.
				Vector3 diagonal1 = new Vector3(0.5f, 0.5f, 0);
				Vector3 diagonal2 = new Vector3(-0.5f, 0.5f, 0);
				
				switch (type) {
					case BulletType.Single: projectile1 = (Transform)UnityEngine.Object.Instantiate(Projectile, transform.position, Quaternion.identity); 
						// Stops the new projectile hitting the block it comes out of.
						Physics.IgnoreCollision(projectile1.collider, collider);
						projectile1.rigidbody.velocity = direction* projectileSpeed;
						yield return new WaitForSeconds(0.3f);
						isActive = true;
						break;
					case BulletType.Double: projectile1 = (Transform)UnityEngine.Object.Instantiate(Projectile, transform.position, Quaternion.identity); 
						projectile2 = (Transform)UnityEngine.Object.Instantiate(Projectile, transform.position, Quaternion.identity); 
						Physics.IgnoreCollision(projectile1.collider, collider);
						Physics.IgnoreCollision(projectile2.collider, collider);
						Physics.IgnoreCollision(projectile1.collider, projectile2.collider);
						projectile1.rigidbody.velocity = Vector3.Project(direction, diagonal1)* projectileSpeed;
						projectile2.rigidbody.velocity = Vector3.Project(direction, diagonal2)* projectileSpeed;
						yield return new WaitForSeconds(0.3f);
						isActive = true;
						break;
					case BulletType.Triple: projectile1 = (Transform)UnityEngine.Object.Instantiate(Projectile, transform.position, Quaternion.identity); 
						projectile2 = (Transform)UnityEngine.Object.Instantiate(Projectile, transform.position, Quaternion.identity); 
						projectile3 = (Transform)UnityEngine.Object.Instantiate(Projectile, transform.position, Quaternion.identity); 
						Physics.IgnoreCollision(projectile1.collider, collider);
						Physics.IgnoreCollision(projectile2.collider, collider);
						Physics.IgnoreCollision(projectile3.collider, collider);
						Physics.IgnoreCollision(projectile1.collider, projectile2.collider);
						Physics.IgnoreCollision(projectile1.collider, projectile3.collider);
						Physics.IgnoreCollision(projectile2.collider, projectile3.collider);
						projectile1.rigidbody.velocity = direction* projectileSpeed;
						projectile2.rigidbody.velocity = Vector3.Project(direction, diagonal1)* projectileSpeed;
						projectile3.rigidbody.velocity = Vector3.Project(direction, diagonal2)* projectileSpeed;
						yield return new WaitForSeconds(0.3f);
						isActive = true;
						break;
					// Animated fires along the block's own local up, whichever face was struck.
					case BulletType.Animated: projectile1 = (Transform)UnityEngine.Object.Instantiate(Projectile, transform.position, Quaternion.identity); 
						Physics.IgnoreCollision(projectile1.collider, collider);
						projectile1.rigidbody.velocity = transform.TransformDirection(new Vector3(0, 1, 0))* projectileSpeed;
						yield return new WaitForSeconds(0.3f);
						isActive = true;
						break;
					case BulletType.Cannon: projectile1 = (Transform)UnityEngine.Object.Instantiate(Projectile, transform.position, Quaternion.identity); 
						Physics.IgnoreCollision(projectile1.collider, collider);
						// Cannon applies a single force rather than setting a velocity, so the
						// launch speed depends on the projectile's mass.
						Vector3 fwd = transform.TransformDirection(new Vector3(0, 1, 0))* projectileSpeed;
						projectile1.rigidbody.AddForce(fwd);
						yield return new WaitForSeconds(0.3f);
						isActive = true;
						break;
				}
			}
		}
	}
}
