/*
 * Relays the boss mesh's animation events to the EndBoss object by method name and chooses
 * attacks. Every third Idle event starts a random attack instead of idling. Clap and Attack events
 * are sent on to the opposite side's method.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class EndBoss3_Events : MonoBehaviour
{
	public GameObject EndBoss;
	
	private int AttackNumber;
	private int AttackCounter;
	
	void Start ()
	{	
		AttackCounter = 0;
		
	}

	
	void GetGarbage()
	{	
		EndBoss.SendMessage("GetJunk");
	}
	
	void ThrowGarbage()
	{
		EndBoss.SendMessage("ThrowJunk");
	}
	
	void Idle()
	{
		AttackCounter += 1;
		
		// Calls 1 and 2 forward Idle; on call 3 the counter is 3, resets to 0 and an attack is
		// chosen instead, so two idle cycles come before each attack.
		if( AttackCounter > 2){
			AttackCounter = 0;
			RandomAttack();
		}
		else{
			EndBoss.SendMessage("Idle");
		}
	}
	
	void RandomAttack()
	{
		AttackNumber = UnityEngine.Random.Range(0,100);
		
		// 100 * 0.42 is 42, so rolls 0..41 (42%) pick a laser and rolls 42..99 (58%)
		// pick the claws.
		if( AttackNumber < 100 * 0.42 ){ 
			RandomLaser(); 
		}
		else{
			EndBoss.SendMessage("ClawAttack");
		}
	}
	
	void RandomLaser()
	{
		AttackNumber = UnityEngine.Random.Range(0,100);
		
		// Rolls 0..49 (50%) fire left and rolls 50..99 fire right.
		if( AttackNumber < 100/2 ){ 
			EndBoss.SendMessage("LaserAttackLeft"); 
		}
		else{
			EndBoss.SendMessage("LaserAttackRight");
		}

	}
	
	
	void GetJunk()
	{
		EndBoss.SendMessage("GetJunk");
	}
	
	void ThrowJunk()
	{
		EndBoss.SendMessage("ThrowJunk");
	}
	
	
	void ShootLaser()
	{
		EndBoss.SendMessage("ShootLaser");
	}
	
	void StopLaser()
	{
		EndBoss.SendMessage("StopLaser");
	}
	
	/// <summary>
	/// Side names are swapped in the relay: a right event runs the left-side method and the
	/// reverse.
	/// </summary>
	void ClapRight(){ EndBoss.SendMessage("ClapLeft"); }
	void ClapLeft(){ EndBoss.SendMessage("ClapRight"); }
	void AttackRight(){ EndBoss.SendMessage("AttackLeft"); }
	void AttackLeft(){ EndBoss.SendMessage("AttackRight"); }
	
	void LaserGather(){ EndBoss.SendMessage("LaserGather"); }
	
	
	void QuickMove(){ EndBoss.SendMessage("QuickMove"); }
	void RegularMove(){ EndBoss.SendMessage("RegularMove"); }
	
	IEnumerator Shake(float duration)
	{
		ShakeOn();
		yield return new WaitForSeconds(duration);
		ShakeOff();
	}
	
	void ShakeOn(){ EndBoss.SendMessage("ShakeOn"); }
	void ShakeOff(){ EndBoss.SendMessage("ShakeOff"); }
}
