/*
 * Keeps one OpenFeint bridge alive across scenes on Android. Awake makes the first instance the
 * static instance, Start creates the shared static OpenFeintFacade and calls Init, and the other
 * methods forward to that facade. On other platforms neither Awake nor Start does anything, so
 * Start creates no facade.
 */
using System;

[System.Serializable]
public class OpenFeintAndroid : UnityEngine.MonoBehaviour
{
	public static OpenFeintFacade openFeint;

	public static OpenFeintAndroid instance;

	private string appName;

	private string key;

	private string secret;

	private string id;

	public OpenFeintAndroid()
	{
		appName = "Roboto";
		key = "YOUR_PRODUCT_KEY";
		secret = "YOUR_PRODUCT_SECRET";
		id = "YOUR_APP_ID";
	}

	public virtual void Awake()
	{
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			if (instance == null)
			{
				instance = this;
				UnityEngine.Object.DontDestroyOnLoad(this);
			}
			else
			{
				// A later copy destroys its whole GameObject, so only the first instance stays.
				UnityEngine.Object.Destroy(this.gameObject);
			}
		}
	}

	public virtual void Start()
	{
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			openFeint = new OpenFeintFacade();
			Init();
		}
	}

	public virtual void Init()
	{
		// Init reaches the facade only when no user is logged in and it isn't initialized yet.
		if (!openFeint.isUserLoggedIn())
		{
			if (openFeint.isInitialized())
			{
				return;
			}
			UnityEngine.Debug.Log("---- INIT OpenFeint ----");
			openFeint.Init(appName, key, secret, id, 0);
		}
	}

	public virtual bool IsUserLoggedIn()
	{
		return openFeint.isUserLoggedIn();
	}

	public virtual void ShowLeaderboard(string leaderboard)
	{
		openFeint.LaunchDashboardWithLeaderboardID(leaderboard);
	}

	public virtual void PostAchievement(int Achievement)
	{
		// Achievements and scores are dropped without retry when no user is logged in.
		if (openFeint.isUserLoggedIn())
		{
			openFeint.UnlockAchievement(Achievement);
		}
	}

	public virtual void PostScore(int score, string leaderboard)
	{
		if (openFeint.isUserLoggedIn())
		{
			openFeint.SubmitScore(leaderboard, score);
		}
	}

	public virtual void ViewDashboard()
	{
		openFeint.OpenDashboard();
	}

	public virtual void Main()
	{
	}
}
