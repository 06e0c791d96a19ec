// Stand-in for the leaderboard/achievement sign-in service's iPhone API: logs each call and keeps what was sent.
using System.Collections.Generic;

public static class OpenFeint
{
    public enum eDashboardPage { leaderboards, achievements }

    /// <summary>Whether the player agreed to use the service; the host sets it.</summary>
    public static bool hasUserApprovedFeint;

    public static bool allowNotifications;

    /// <summary>Ids of the achievements unlocked, each once, in order.</summary>
    public static readonly List<string> Unlocked = new List<string>();

    /// <summary>Scores submitted, as "leaderboardID:score".</summary>
    public static readonly List<string> Submitted = new List<string>();

    public static void UnlockAchievement(string achievementID)
    {
        UnityEngine.Debug.Log("OpenFeint.UnlockAchievement " + achievementID);
        if (!Unlocked.Contains(achievementID)) Unlocked.Add(achievementID);
    }

    /// <summary>Progress towards an achievement; 100 percent or more unlocks it.</summary>
    public static void UpdateAchievement(string achievementID, int percentComplete, bool showNotification)
    {
        UnityEngine.Debug.Log("OpenFeint.UpdateAchievement " + achievementID + " " + percentComplete + "%");
        if (percentComplete >= 100 && !Unlocked.Contains(achievementID)) Unlocked.Add(achievementID);
    }

    public static void SubmitHighScore(int score, string displayText, int leaderboardID, bool silently)
    {
        UnityEngine.Debug.Log("OpenFeint.SubmitHighScore " + displayText + " to leaderboard " + leaderboardID);
        Submitted.Add(leaderboardID + ":" + score);
    }

    public static void LaunchDashboard()
    {
        UnityEngine.Debug.Log("OpenFeint.LaunchDashboard");
    }

    public static void LaunchDashboard(eDashboardPage page)
    {
        UnityEngine.Debug.Log("OpenFeint.LaunchDashboard " + page);
    }

    public static void LaunchDashboardWithLeaderboardID(int leaderboardID)
    {
        UnityEngine.Debug.Log("OpenFeint.LaunchDashboardWithLeaderboardID " + leaderboardID);
    }

    public static void InGameNotification(string text, string imageName)
    {
        UnityEngine.Debug.Log("OpenFeint.InGameNotification " + text);
    }
}
