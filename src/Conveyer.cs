using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Pushes any body resting on it sideways along that body's own X axis.
/// </summary>
[Serializable]
public class Conveyer : MonoBehaviour
{
	public int Direction;
	
	public Conveyer () //Constructor
	{
		Direction = 1;
	}
	
	public virtual void OnCollisionStay (Collision collision) 
	{
		// This runs every physics step while in contact; a body without a rigidbody would throw
		// here.
		collision.gameObject.rigidbody.AddRelativeForce(10 * Direction, 0, 0);
	}
}
