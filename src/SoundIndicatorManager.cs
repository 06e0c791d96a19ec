/*
 * UpdateIndicators broadcasts SetIndicatorImage, which refreshes every SoundIndicator on this
 * object and its children.
 */
using System;

[Serializable]
public class SoundIndicatorManager : UnityEngine.MonoBehaviour
{
    public SoundIndicatorManager()
    {
    }

    public virtual void UpdateIndicators() => BroadcastMessage("SetIndicatorImage");

    public virtual void Main()
    {
    }
}
