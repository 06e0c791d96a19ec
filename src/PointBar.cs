/*
 * Draws a horizontal progress bar with immediate-mode GUI: the foreground box is clipped by an
 * inner group whose width is size.x times barDisplay.
 */
using System;
using UnityEngine;

[Serializable]
public class PointBar : MonoBehaviour
{
  public float barDisplay = 0.0f;
  public Vector2 pos = new Vector2(20f, 40f);
  public Vector2 size = new Vector2(60f, 20f);
  public GUIStyle customBarBG;
  public GUIStyle customBarFG;

  public virtual void OnGUI()
  {
    GUI.BeginGroup(new Rect(this.pos.x, this.pos.y, this.size.x, this.size.y));
    GUI.Box(new Rect(0.0f, 0.0f, this.size.x, this.size.y), string.Empty, this.customBarBG);
    GUI.BeginGroup(new Rect(0.0f, 0.0f, this.size.x * this.barDisplay, this.size.y));
    GUI.Box(new Rect(0.0f, 0.0f, this.size.x, this.size.y), string.Empty, this.customBarFG);
    GUI.EndGroup();
    GUI.EndGroup();
  }

  public virtual void PointBarUpdate(float points)
  {
    // Points are scaled so 1000 fill the bar, e.g. 250 adds 0.25. Once the total reaches 1 a
    // message is logged, and barDisplay is not clamped.
    points /= 1000f;
    this.barDisplay += points;
    if (this.barDisplay < 1.0)
      return;
    MonoBehaviour.print("Finished Level!!!");
  }

  public virtual void Main()
  {
  }
}
