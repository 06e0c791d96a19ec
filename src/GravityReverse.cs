/*
 * A trigger that flips world gravity by setting the sign of Physics.gravity.y and updating
 * PlayerControl's gravity state. CanSwitchGravity acts as a latch: the zone that switched keeps it
 * closed when the player leaves. A zone entered while the latch is closed only arms itself, so
 * leaving that zone opens the latch again.
 */
using UnityEngine;

[System.Serializable]
public class GravityReverse : MonoBehaviour {

	public bool Up = true;
	private int gravityDirection;
	private bool ExitActive = true;

	public void OnTriggerEnter ()
	{
		if (PlayerControl.CanSwitchGravity)
		{
			PlayerControl.CanSwitchGravity = false;
			ExitActive = false;
			if (Up)
			{
				gravityDirection = 1;
				PlayerControl.GravityRotationAngle = Quaternion.Euler(180,0,0);
			}
			else 
			{
				gravityDirection = -1;
				PlayerControl.GravityRotationAngle = Quaternion.Euler(0,0,0);
			}
			Vector3 temp = Physics.gravity;
			temp.y = PlayerControl.gravity * gravityDirection;
			Physics.gravity = temp;
			// Takes its value from the new sign: +1 when gravity pulls down, -1 when it pulls up.
			PlayerControl.GravityDirection = (int)-Mathf.Sign(Physics.gravity.y);
			audio.Play();
		}
		else ExitActive = true;
	}

	public void OnTriggerExit ()
	{
		if (ExitActive) PlayerControl.CanSwitchGravity = true;
	}
}
