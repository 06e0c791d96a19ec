/*
 * Scrolls the main texture of the first two materials on this renderer in step, using time
 * multiplied by the scroll speeds. It runs only while the renderer is visible, because the
 * visibility callbacks toggle the component.
 */
using System;

[Serializable]
public class ScrollUVs_Player : UnityEngine.MonoBehaviour
{
    public float scrollSpeedX;

    public float scrollSpeedY;

    private UnityEngine.Material[] materials;

    private float offsetX;

    private float offsetY;

    private UnityEngine.Material material1;

    private UnityEngine.Material material2;

    private float curTime;

    private float nextUpdate;

    public ScrollUVs_Player()
    {
        scrollSpeedX = 0.5f;
        scrollSpeedY = 0.5f;
        nextUpdate = 0.05f;
    }

    public virtual void Awake()
    {
        // Requires at least two materials on the renderer. renderer.materials returns per-object
        // instances, so the scrolling affects this object only.
        material1 = renderer.materials[0];
        material2 = renderer.materials[1];
    }

    public virtual void Update()
    {
        // nextUpdate starts at 0.05, so no offset is written during the first 0.05 s of play.
        if (!(UnityEngine.Time.time <= nextUpdate))
        {
            curTime = UnityEngine.Time.time;
            // These offsets are not wrapped, so they keep growing with Time.time.
            offsetX = curTime * scrollSpeedX;
            offsetY = curTime * scrollSpeedY;
            material1.SetTextureOffset("_MainTex", new UnityEngine.Vector2(offsetX, offsetY));
            material2.SetTextureOffset("_MainTex", new UnityEngine.Vector2(offsetX, offsetY));
        }
    }

    public virtual void OnBecameVisible() => enabled = true;

    public virtual void OnBecameInvisible() => enabled = false;

    public virtual void Main()
    {
    }
}
