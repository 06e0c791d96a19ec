using UnityEngine;
using System;

[Serializable]
public class EndBossTrigger : MonoBehaviour
{	
		
	public GameObject EndBoss;
	
	//send this incoming message to the EndBoss object
	public string Command;
	

	void OnTriggerEnter ()
	{
		
		// Forwards the configured message name; an empty Command sends nothing useful.
		if( EndBoss != null ) EndBoss.SendMessage(Command);
	
	}

}
