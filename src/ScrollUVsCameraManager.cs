/*
 * Scrolls the "_Reflect" texture offset of every material in ScrollMaterial, using the main
 * camera's x position instead of time, so the texture shifts as the camera moves. Offsets are set
 * to zero on Awake and again on quit.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class ScrollUVsCameraManager : UnityEngine.MonoBehaviour
{
    public float scrollSpeedX;

    public float scrollSpeedY;

    public float updateRate;

    public UnityEngine.Material[] ScrollMaterial;

    private float offsetX;

    private float offsetY;

    private float nextUpdate;

    private float cameraX;

    public ScrollUVsCameraManager()
    {
        scrollSpeedX = 0.5f;
        scrollSpeedY = 0.5f;
        updateRate = 0.5f;
    }

    public virtual void Awake() => ResetTextureOffset();

    public virtual void LateUpdate()
    {
        if (!(UnityEngine.Time.time <= nextUpdate))
        {
            // The camera's world x, not time, sets the offset, so a still camera gives a fixed
            // offset.
            cameraX = UnityEngine.Camera.main.transform.position.x;
            nextUpdate = UnityEngine.Time.time + updateRate;
            // Repeat keeps offsets in [0, 1). For example, camera x 13 with speed 0.5 gives 6.5,
            // which wraps to 0.5.
            offsetX = UnityEngine.Mathf.Repeat(cameraX * scrollSpeedX, 1);
            offsetY = UnityEngine.Mathf.Repeat(cameraX * scrollSpeedY, 1);
            int i;
            // An empty ScrollMaterial array makes the loop do nothing.
            for (i = 0; i < ScrollMaterial.Length; i++)
                ScrollMaterial[i].SetTextureOffset("_Reflect", new UnityEngine.Vector2(offsetX, offsetY));
        }
    }

    /// <summary>
    /// Resets on quit, so the materials in ScrollMaterial are left at a zero offset when play ends.
    /// </summary>
    public virtual void OnApplicationQuit() => ResetTextureOffset();

    public virtual void ResetTextureOffset()
    {
        for (int i = 0; i < ScrollMaterial.Length; i++)
            ScrollMaterial[i].SetTextureOffset("_Reflect", new UnityEngine.Vector2(0, 0));
    }

    public virtual void Main()
    {
    }
}
