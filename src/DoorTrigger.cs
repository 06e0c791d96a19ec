/*
 * Opens a door once every listed enemy is gone. Update drops destroyed entries each frame, and
 * when none remain it plays DoorAnimation and the audio once.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DoorTrigger : MonoBehaviour
{

	public GameObject[] Enemies;

	public UnityScript.Lang.Array EnemiesArray = new UnityScript.Lang.Array();

	public AnimationClip DoorAnimation;

	private bool isActive = true;

	public virtual void Start()
	{
		EnemiesArray = (UnityScript.Lang.Array)(global::System.Array)Enemies;
	}

	public virtual void Update()
	{
		if (isActive)
		{
			if (EnemiesArray.length > 0)
			{
				for (int i = 0; i < EnemiesArray.length; i++)
				{
					// Destroyed Unity objects compare equal to null, which is how killed enemies
					// are detected.
					if ((UnityEngine.Object)EnemiesArray[i] == null)
					{
						EnemiesArray.RemoveAt(i);
					}
				}
				return;
			}
			isActive = false;
			animation.Play(DoorAnimation.name);
			audio.Play();
		}
	}

	public virtual void Main()
	{
	}
}
