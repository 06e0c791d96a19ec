/*
 * Records its position at Start and sets a private active flag when MagnetCollider calls
 * ActivateBase.
 */
using System;
using UnityEngine;

[Serializable]
public class MagnetBase : MonoBehaviour
{
	public float speed = 5f;

	public Transform stopPoint;

	public Vector3 startingPosition;

	private bool magnetActive;

	public MagnetBase()
	{
	}

	public virtual void Start()
	{
		startingPosition = transform.position;
	}

	public virtual void ActivateBase()
	{
		magnetActive = true;
	}
}
