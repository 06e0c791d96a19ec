/*
 * Scrolls the "_MainTex" offset of every material in ScrollMaterial over time. It refreshes at
 * most once every updateRate seconds instead of every frame, and resets the offsets to zero on
 * Awake and on quit.
 */
using System;

[Serializable]
public class ScrollUVsManager : UnityEngine.MonoBehaviour
{
    public float scrollSpeedX;

    public float scrollSpeedY;

    public float updateRate;

    public UnityEngine.Material[] ScrollMaterial;

    private float offsetX;

    private float offsetY;

    private float nextUpdate;

    private float currentTime;

    public ScrollUVsManager()
    {
        scrollSpeedX = 0.5f;
        scrollSpeedY = 0.5f;
        updateRate = 0.5f;
    }

    public virtual void Awake() => ResetTextureOffset();

    public virtual void LateUpdate()
    {
        // This is the throttle: once Time.time passes nextUpdate, the offset is recomputed and the
        // next refresh moves updateRate seconds ahead. With the default 0.5, the texture steps
        // about twice a second.
        if (!(UnityEngine.Time.time <= nextUpdate))
        {
            currentTime = UnityEngine.Time.time;
            nextUpdate = currentTime + updateRate;
            // Repeat wraps to [0, 1). At time 3.0 with speed 0.5, 1.5 becomes 0.5.
            offsetX = UnityEngine.Mathf.Repeat(currentTime * scrollSpeedX, 1);
            offsetY = UnityEngine.Mathf.Repeat(currentTime * scrollSpeedY, 1);
            for (int i = 0; i < ScrollMaterial.Length; i++)
                ScrollMaterial[i].SetTextureOffset("_MainTex", new UnityEngine.Vector2(offsetX, offsetY));
        }
    }

    /// <summary>
    /// Resets on quit, so the listed materials are left at a zero offset when play ends.
    /// </summary>
    public virtual void OnApplicationQuit() => ResetTextureOffset();

    public virtual void ResetTextureOffset()
    {
        for (int i = 0; i < ScrollMaterial.Length; i++)
            ScrollMaterial[i].SetTextureOffset("_MainTex", new UnityEngine.Vector2(0, 0));
    }

    public virtual void Main()
    {
    }
}
