/*
 * Runs a shooting-gallery target that waits hidden 100 units below its placed height, rises for 3
 * seconds with a reveal effect, then drops out of sight for 2 or 3 seconds and repeats. Start,
 * EnterFrame, InFrame and LeaveFrame chain coroutines into an endless loop. Any trigger contact
 * scores a point, scatters debris and hides the target, but the running loop keeps going and
 * brings it back at the next EnterFrame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyAI_Range : MonoBehaviour {
	public Transform RevealFX;
	public Transform DeathFX;
	public Transform[] DeathObject;

	private int CurrentFrequency;
	private Transform DebrisObject;
	private float DefaultPositionY;

	public virtual void Awake () {
		DefaultPositionY = this.transform.position.y;
		
		float NewPositionY = DefaultPositionY - 100;
		Vector3 NewPosition = this.transform.position;
		NewPosition.y = NewPositionY;
		this.transform.position = NewPosition;
	}

	public virtual IEnumerator Start () {
		// The integer range 0..199 divided by 100 gives a first delay of 0 or 1 seconds.
		CurrentFrequency = Random.Range(0,200) / 100;
		yield return new WaitForSeconds (CurrentFrequency);
		
		EnterFrame();
	}

	public virtual void EnterFrame () {		
		float NewPositionY = DefaultPositionY;
		Vector3 NewPosition = this.transform.position;
		NewPosition.y = NewPositionY;
		this.transform.position = NewPosition;
		
		StartCoroutine(InFrame());
	}

	public virtual IEnumerator InFrame () {
		Instantiate(RevealFX, this.transform.position, Quaternion.identity);
		
		yield return new WaitForSeconds(3);
		
		StartCoroutine(LeaveFrame());
	}

	public virtual IEnumerator LeaveFrame () {
		float NewPositionY = DefaultPositionY - 100;
		Vector3 NewPosition = this.transform.position;
		NewPosition.y = NewPositionY;
		this.transform.position = NewPosition;	
		
		// The integer range 200..399 gives a hidden time of 2 or 3 seconds.
		CurrentFrequency = Random.Range(200,400) / 100;
		yield return new WaitForSeconds (CurrentFrequency);
		
		EnterFrame();
	}

	/// <summary>
	/// Any collider counts; no tag is checked.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other) {
		this.GetComponent<AudioSource >().Play();
		
		int i = 0;
		while (i < DeathObject.Length) {		
			DebrisObject = (Transform)Instantiate(DeathObject[i], this.transform.position, Quaternion.identity);
			float RandomX = Random.Range(-1.0f, 1.0f);
			float RandomZ = Random.Range(-1.0f, 1.0f);
			
			// Debris flies upward at 75 units with up to 150 sideways, passes through the player,
			// and is removed after 3 seconds.
			DebrisObject.rigidbody.velocity = new Vector3(RandomX, 0.5f, RandomZ) * 150;
			DebrisObject.rigidbody.angularVelocity = new Vector3(RandomX, RandomZ, RandomX) * 150;
			Physics.IgnoreCollision(DebrisObject.gameObject.collider, LevelManager.player.collider);
			
			Destroy(DebrisObject.gameObject, 3);
			i++;		
		}
	
		Instantiate(DeathFX, this.transform.position, Quaternion.identity);
	
		GunRangeController.Points  = (GunRangeController.Points + 1);
		
		float NewPositionY = DefaultPositionY - 100;
		Vector3 NewPosition = this.transform.position;
		NewPosition.y = NewPositionY;
		this.transform.position = NewPosition;
	}

	public virtual void Main () {
	}
}
