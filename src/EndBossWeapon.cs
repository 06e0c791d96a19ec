/*
 * Checks whether a collider entering this trigger is tagged Player.
 */
using UnityEngine;
using System;

[Serializable]
public class EndBossWeapon : MonoBehaviour
{
	
	void OnTriggerEnter (Collider other) {
	
		if(other.gameObject.tag == "Player") {
		}
		
	}
}
