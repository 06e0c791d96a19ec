using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// One-way platform: the player can pass up through it and stand on top.
/// </summary>
[Serializable]
public class CloudPlatform : MonoBehaviour
{
	private GameObject player;
	
	public CloudPlatform () //Constructor
	{
	}
	
	public virtual void Start () //Start is called just before any of the Update methods is called the first time
	{
		player = GameObject.Find("Player");
		// Starts with no collision, so a player who begins below it can jump through.
		Physics.IgnoreCollision(player.collider, collider);
	}
	
	public virtual void Update () //Update is called every frame, if the MonoBehaviour is enabled
	{
		// Collision turns on only when the player's feet are more than 0.5 above the platform's
		// top; otherwise the player passes through.
		if (!(player.collider.bounds.min.y + 0.5f <= collider.bounds.max.y)) {
			Physics.IgnoreCollision(player.collider, collider, false);
		}
		else {
			Physics.IgnoreCollision(player.collider, collider);
		}
	}
}
