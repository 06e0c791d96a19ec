// Stand-in for the leaderboard/achievement sign-in service's Android bridge: logs each call and keeps what was sent.
using System.Collections.Generic;

public class OpenFeintFacade
{
    /// <summary>Ids of the achievements unlocked, each once, in order.</summary>
    public static readonly List<int> Unlocked = new List<int>();

    /// <summary>Scores submitted, as "leaderboardID:score".</summary>
    public static readonly List<string> Submitted = new List<string>();

    /// <summary>Whether a user is signed in to the service; the host sets it.</summary>
    public static bool SignedIn;

    bool initialized;

    public OpenFeintFacade() { }

    /// <summary>Starts the service; a signed-in user counts as logged in from then on.</summary>
    public void Init(string appName, string productKey, string productSecret, string appID, int flags)
    {
        UnityEngine.Debug.Log("OpenFeintFacade.Init " + appName);
        initialized = true;
    }

    public bool isInitialized() { return initialized; }

    public bool isUserLoggedIn() { return initialized && SignedIn; }

    public void UnlockAchievement(int achievementID)
    {
        UnityEngine.Debug.Log("OpenFeintFacade.UnlockAchievement " + achievementID);
        if (!Unlocked.Contains(achievementID)) Unlocked.Add(achievementID);
    }

    public void SubmitScore(string leaderboardID, int score)
    {
        UnityEngine.Debug.Log("OpenFeintFacade.SubmitScore " + score + " to leaderboard " + leaderboardID);
        Submitted.Add(leaderboardID + ":" + score);
    }

    public void LaunchDashboardWithLeaderboardID(string leaderboardID)
    {
        UnityEngine.Debug.Log("OpenFeintFacade.LaunchDashboardWithLeaderboardID " + leaderboardID);
    }

    public void OpenDashboard()
    {
        UnityEngine.Debug.Log("OpenFeintFacade.OpenDashboard");
    }
}
