/*
 * Draws six fixed-size buttons around the horizontal screen centre with OnGUI. Each button calls
 * one OpenFeint static method: two dashboard pages, the plain dashboard, an achievement update and
 * unlock that share one literal, and an in-game notification.
 */
using System;

[System.Serializable]
public class OFTest : UnityEngine.MonoBehaviour
{
	private int centerx;

	public OFTest()
	{
		// Read once at construction, so a later resize doesn't move the buttons; on an 800-pixel
		// screen centerx is 400 and Leaderboards spans x 350 to 450.
		centerx = UnityEngine.Screen.width / 2;
	}

	public virtual void OnGUI()
	{
		// Buttons are offset from center by fixed pixels.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(centerx - 50, 25, 100, 50), "Leaderboards"))
		{
			OpenFeint.LaunchDashboard(OpenFeint.eDashboardPage.leaderboards);
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(centerx - 175, 50, 100, 50), "Achievements"))
		{
			OpenFeint.LaunchDashboard(OpenFeint.eDashboardPage.achievements);
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(centerx + 100, 50, 100, 50), "Dashboard"))
		{
			OpenFeint.LaunchDashboard();
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(centerx - 50, 100, 100, 50), "Update"))
		{
			OpenFeint.UpdateAchievement("889482", 10, true);
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(centerx - 175, 150, 100, 50), "Unlock"))
		{
			OpenFeint.UnlockAchievement("889482");
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect(centerx + 100, 150, 100, 50), "InGameNotification"))
		{
			OpenFeint.InGameNotification("notification", string.Empty);
		}
	}

	public virtual void Main()
	{
	}
}
