/*
 * Draws one IMGUI button labelled with selectedLevel at pos with size. A click stores that name in
 * the static LevelLoadDoor.currentLevel, which remains set after the scene change and which the
 * splash loads, and then loads the "LevelSplash" scene.
 */
using System;

[Serializable]
public class SelectLevel : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector2 pos;

    public UnityEngine.Vector2 size;

    public string selectedLevel;

    public UnityEngine.GUIStyle customBarBG;

    private bool gamePaused;

    public static string currentLevel;

    public SelectLevel()
    {
        pos = new UnityEngine.Vector2(20, 40);
        size = new UnityEngine.Vector2(60, 20);
    }

    public virtual void OnGUI()
    {
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(pos.x, pos.y, size.x, size.y), selectedLevel, customBarBG))
        {
            LevelLoadDoor.currentLevel = selectedLevel;
            UnityEngine.Application.LoadLevel("LevelSplash");
        }
    }

    public virtual void Main()
    {
    }
}
