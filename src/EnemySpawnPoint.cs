/*
 * When the player first enters this trigger, it spawns one prefab at the trigger's position and
 * then destroys itself, so each point fires once.
 */
using UnityEngine;

[System.Serializable]
public class EnemySpawnPoint : MonoBehaviour {

	public Transform prefab;
	public int spawnDirection = -1;
	private bool canSpawn = true;

	public void OnTriggerEnter (Collider other)
	{
		if (canSpawn)
		{
			if( other.gameObject.tag == "Player" )
			{
				Transform myClone;
				myClone = (Transform)Instantiate(prefab, transform.position, Quaternion.identity);
				canSpawn = false;
				Destroy (gameObject);
			}
		}
	}
}
