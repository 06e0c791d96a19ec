/*
 * On Awake, spawns one copy of each PreRenderObject at this object's position with no rotation and
 * destroys each copy one second later.
 */
using UnityEngine;

[System.Serializable]
public class LevelBucketController : MonoBehaviour
{
	public Transform[] PreRenderObject;
	public virtual void Awake() 
	{
		for (int i = 0; i < PreRenderObject.Length; i++)
		{
			Transform Level = (Transform) Instantiate(PreRenderObject[i],transform.position,Quaternion.identity);
			Destroy(Level.gameObject,1);
		}
	}
	
	public LevelBucketController() {}
}
