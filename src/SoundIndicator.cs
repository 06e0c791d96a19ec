/*
 * Shows OnTexture or OffTexture on this renderer, depending on whether the saved PrefName value
 * reaches VolumeAssignment. PrefFloat chooses whether the value is read as a float or an int.
 */
using System;

[Serializable]
public class SoundIndicator : UnityEngine.MonoBehaviour
{
    public float VolumeAssignment;

    public string PrefName;

    public UnityEngine.Texture2D OffTexture;

    public UnityEngine.Texture2D OnTexture;

    public bool PrefFloat;

    public SoundIndicator()
    {
        VolumeAssignment = 0.2f;
        PrefFloat = true;
    }

    public virtual void Awake() => SetIndicatorImage();

    public virtual void SetIndicatorImage()
    {
        // The test is >=. With the default 0.2, a saved 0.2 shows On and 0.1 shows Off. In int
        // mode, any value of 1 or more shows On. A missing key reads as 0 and shows Off.
        if (PrefFloat)
            if (!(UnityEngine.PlayerPrefs.GetFloat(PrefName) >= VolumeAssignment))
                renderer.material.mainTexture = OffTexture;
            else
                renderer.material.mainTexture = OnTexture;
        else if (!(UnityEngine.PlayerPrefs.GetInt(PrefName) >= VolumeAssignment))
            renderer.material.mainTexture = OffTexture;
        else
            renderer.material.mainTexture = OnTexture;
    }

    public virtual void Main()
    {
    }
}
