/*
 * Relays each of its seven parameterless calls to the EndBoss object by sending a message of the
 * same name, so calls made on this object reach EndBoss2 on another.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EndBoss2_Events : MonoBehaviour
{
	public GameObject EndBoss;
	
	void LaserAttack()
	{
		EndBoss.SendMessage("LaserAttack");
	}
	
	void HugeLaserAttack()
	{
		EndBoss.SendMessage("HugeLaserAttack");
	}
	
	void LookAtPlayer()
	{
		EndBoss.SendMessage("LookAtPlayer");
	}
	
	void LookForward()
	{
		EndBoss.SendMessage("LookForward");
	}
	void GiveEnergy()
	{
		EndBoss.SendMessage("GiveEnergy");
	}
	
	void FlightNoise()
	{
		EndBoss.SendMessage("FlightNoise");
	}
	
	void GatherNoise()
	{
		EndBoss.SendMessage("GatherNoise");
	}
}
