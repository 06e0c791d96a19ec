/*
 * Destroys its object lifetimeAmount seconds after it starts; zero or a negative value keeps it
 * forever.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FadeOut : MonoBehaviour {

	public float lifetimeAmount = 0;

	public IEnumerator Start ()
	{
		if (lifetimeAmount > 0)
		{
			yield return new WaitForSeconds(lifetimeAmount);
			Destroy(gameObject);
		}
	}

}
