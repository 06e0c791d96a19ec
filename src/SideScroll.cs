/*
 * Moves this camera to follow the object named "cameraTarget" in a side-scroller. On Start it
 * places itself startOffsetX behind the player at startY and depth startDistance. Each physics
 * step it eases x, y and z toward the target, each with its own damping. It also writes
 * LevelManager.LeftBorder and RightBorder as the screen edges padded by 5 units. Nothing moves
 * while LevelManager.LockScreen is set. offsetX, offsetY and distance are public statics, so the
 * framing can be changed from outside this instance, and CameraDistanceModifier holds the saved
 * "CameraDistance" setting.
 */
using System;

[Serializable]
public class SideScroll : UnityEngine.MonoBehaviour
{
    public float movementDampingX;

    public float movementDampingY;

    public float movementDampingZ;

    public int startOffsetX;

    public float startY;

    public float bufferY;

    public int startDistance;

    public static int distance = 40;

    public int RightBorder;

    public int LeftBorder;

    private UnityEngine.GameObject target;

    private float newOffsetX;

    private float wantedX;

    private float topY;

    private float wantedY;

    private float wantedZ;

    public static float offsetY;

    public static float offsetX;

    public static float CameraDistanceModifier;

    public SideScroll()
    {
        movementDampingX = 5.0f;
        movementDampingY = 5.0f;
        movementDampingZ = 5.0f;
        startOffsetX = 15;
        startDistance = 40;
    }

    public virtual void Awake()
    {
        // Viewport x 0 and 1 give the world x of the left and right screen edges at depth
        // startDistance. The 5-unit pad places each border just beyond the visible area.
        LevelManager.LeftBorder = UnityEngine.Camera.main.ViewportToWorldPoint(new UnityEngine.Vector3(0, 0, startDistance)).x - 5;
        LevelManager.RightBorder = UnityEngine.Camera.main.ViewportToWorldPoint(new UnityEngine.Vector3(1, 0, startDistance)).x + 5;
        CameraDistanceModifier = 1;
        // Writes the 1.0 default first, so GetFloat never falls back to 0 for a missing key.
        if (!UnityEngine.PlayerPrefs.HasKey("CameraDistance"))
            UnityEngine.PlayerPrefs.SetFloat("CameraDistance", 1.0f);
        CameraDistanceModifier = UnityEngine.PlayerPrefs.GetFloat("CameraDistance");
    }

    public virtual void Start()
    {
        if (!LevelManager.LockScreen)
        {
            offsetX = startOffsetX;
            newOffsetX = offsetX;
            offsetY = startY;
            distance = startDistance;
            // target is assigned only when found, yet FixedUpdate reads it with no check. An
            // unlocked screen therefore needs a "cameraTarget" object in the scene.
            if (UnityEngine.GameObject.Find("cameraTarget") != null)
                target = UnityEngine.GameObject.Find("cameraTarget");
            if (LevelManager.playerTransform != null)
                transform.position = new UnityEngine.Vector3(LevelManager.playerTransform.position.x - startOffsetX, startY, startDistance);
        }

        // Setting parent keeps the camera's world position, and the later position writes are in
        // world space.
        if (UnityEngine.GameObject.Find("NoiseNode") != null)
            transform.parent = UnityEngine.GameObject.Find("NoiseNode").transform;
        // After a halfway restart, x jumps to the halfway marker's start point instead of the
        // follow position.
        if (PlayerControl.Halfway)
        {
            float startX = HalfwayMarker.StartPointPosition.x;
            UnityEngine.Vector3 position = transform.position;
            position.x = startX;
            transform.position = position;
        }
    }

    public virtual void FixedUpdate()
    {
        if (!LevelManager.LockScreen)
        {
            // newOffsetX eases toward offsetX, so a change of framing slides in instead of
            // snapping. For example, 15 toward 25 with deltaTime 0.02 gives 15.2 in one step.
            newOffsetX = UnityEngine.Mathf.Lerp(newOffsetX, offsetX, 1 * UnityEngine.Time.deltaTime);
            wantedX = target.transform.position.x - newOffsetX;
            // Clamps between the inspector ints RightBorder (minimum) and LeftBorder (maximum),
            // not the LevelManager borders written below.
            wantedX = UnityEngine.Mathf.Clamp(wantedX, RightBorder, LeftBorder);
            // Each step covers movementDampingX * deltaTime of the remaining gap. With 5 and 0.02
            // that is 10%.
            float newX = UnityEngine.Mathf.Lerp(transform.position.x, wantedX, movementDampingX * UnityEngine.Time.deltaTime);
            UnityEngine.Vector3 positionX = transform.position;
            positionX.x = newX;
            transform.position = positionX;
            // topY is never below offsetY + bufferY, so wantedY is never below offsetY. With
            // offsetY 0 and bufferY 3, a target at y 10 gives 7, and a target at y -4 gives 0.
            topY = UnityEngine.Mathf.Max(target.transform.position.y, offsetY + bufferY);
            wantedY = topY - bufferY;
            // wantedY is already at least offsetY, so on death this clamp only caps it at offsetY
            // + 5.
            if (PlayerControl.PlayerDead)
                wantedY = UnityEngine.Mathf.Clamp(wantedY, offsetY - 5, offsetY + 5);
            float newY = UnityEngine.Mathf.Lerp(transform.position.y, wantedY, movementDampingY * UnityEngine.Time.deltaTime);
            UnityEngine.Vector3 positionY = transform.position;
            positionY.y = newY;
            transform.position = positionY;
            wantedZ = target.transform.position.z + distance;
            float newZ = UnityEngine.Mathf.Lerp(transform.position.z, target.transform.position.z + distance, movementDampingZ * UnityEngine.Time.deltaTime);
            UnityEngine.Vector3 positionZ = transform.position;
            positionZ.z = newZ;
            transform.position = positionZ;
            // Recomputed every step with the camera's own z as the depth, replacing the
            // startDistance values set in Awake.
            LevelManager.LeftBorder = UnityEngine.Camera.main.ViewportToWorldPoint(new UnityEngine.Vector3(0, 0, transform.position.z)).x - 5;
            LevelManager.RightBorder = UnityEngine.Camera.main.ViewportToWorldPoint(new UnityEngine.Vector3(1, 0, transform.position.z)).x + 5;
        }
    }

    public virtual void Main()
    {
    }
}
