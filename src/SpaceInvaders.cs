/*
 * Counts down an invader mini-game. Awake resets the shared static Speed to 1 and Score to 30, and
 * Update shows Score on Display every frame. Once Score reaches 0 or below, it sends CalculateTime
 * to the RunTimeScripts object and then loads LevelToLoad.
 */
using System;

[Serializable]
public class SpaceInvaders : UnityEngine.MonoBehaviour
{
    public UnityEngine.TextMesh Display;

    public string LevelToLoad;

    private UnityEngine.GameObject RunTimeScripts;

    public static int Score;

    public SpaceInvaders()
    {
    }

    public static float Speed = 1.0f;

    public virtual void Awake()
    {
        Speed = 1.0f;
        
        Score = 30;
        
        if (UnityEngine.GameObject.Find("RunTimeScripts") != null)
            RunTimeScripts = UnityEngine.GameObject.Find("RunTimeScripts");
    }

    public virtual void Update()
    {
        Display.text = Score.ToString();
        if (Score <= 0)
        {
            // Requires a "RunTimeScripts" object in the scene, because the field is used here with
            // no check.
            RunTimeScripts.SendMessage("CalculateTime");
            UnityEngine.Application.LoadLevel(LevelToLoad);
        }
    }

    public virtual void Main()
    {
    }
}
