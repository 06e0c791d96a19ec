using System;

/// <summary>
/// Test screen that drives the leaderboard service by hand: each button calls one dashboard or
/// achievement entry point.
/// </summary>
[System.Serializable]
public class OFTest : UnityEngine.MonoBehaviour
{
	private int centerx;

	/// <summary>
	/// The center is read once, at construction, so a later change in screen width leaves the
	/// buttons where they were.
	/// </summary>
	public OFTest()
	{
		int num = UnityEngine.Screen.width / 2;
		centerx = num;
	}

	public virtual void OnGUI()
	{
		// Buttons are offset from center by fixed pixels; checked makes an overflow in the int
		// subtraction throw rather than wrap.
		if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)checked(centerx - 50), (float)25, (float)100, (float)50), (string)"Leaderboards"))
		{
			OpenFeint.LaunchDashboard(OpenFeint.eDashboardPage.leaderboards);
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)checked(centerx - 175), (float)50, (float)100, (float)50), (string)"Achievements"))
		{
			OpenFeint.LaunchDashboard(OpenFeint.eDashboardPage.achievements);
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)checked(centerx + 100), (float)50, (float)100, (float)50), (string)"Dashboard"))
		{
			OpenFeint.LaunchDashboard();
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)checked(centerx - 50), (float)100, (float)100, (float)50), (string)"Update"))
		{
			// Same achievement id as Unlock below, so both paths can be compared on one entry.
			OpenFeint.UpdateAchievement("889482", 10, true);
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)checked(centerx - 175), (float)150, (float)100, (float)50), (string)"Unlock"))
		{
			OpenFeint.UnlockAchievement("889482");
		}
		if (UnityEngine.GUI.Button(new UnityEngine.Rect((float)checked(centerx + 100), (float)150, (float)100, (float)50), (string)"InGameNotification"))
		{
			OpenFeint.InGameNotification("notification", string.Empty);
		}
	}

	public virtual void Main()
	{
	}
}
