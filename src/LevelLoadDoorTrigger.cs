/*
 * Forwards entry into and exit from this child trigger to the parent door as OpenDoor and
 * CloseDoor.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelLoadDoorTrigger : MonoBehaviour
{
	private Transform LoadDoor;

	public LevelLoadDoorTrigger() {}

	public virtual void Awake()
	{
		LoadDoor = transform.parent;
	}

	public virtual void OnTriggerEnter()
	{
		LoadDoor.SendMessage("OpenDoor");
	}

	public virtual void OnTriggerExit()
	{
		LoadDoor.SendMessage("CloseDoor");
	}

	public new virtual void Main() {}
}
