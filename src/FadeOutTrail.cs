/*
 * Destroys its object as soon as no camera renders it.
 */
using UnityEngine;

[System.Serializable]
public class FadeOutTrail : MonoBehaviour {


	public void OnBecameInvisible ()
	{
		Destroy(gameObject);
	}
}
