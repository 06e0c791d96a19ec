/*
 * A touch pad or thumbstick drawn as a GUITexture. The first finger that lies on the pad is
 * followed until it lifts; position is that finger's offset from the pad's centre in half-sizes,
 * held between -1 and 1, and is zero while no finger is down. DevicePrefs hides the pad while the
 * Xperia Play keypad is open.
 */
using UnityEngine;

[System.Serializable]
public class Joystick : MonoBehaviour
{
	public Vector2 position;
	private int lastFingerId = -1;

	public virtual void Update()
	{
		// A hidden pad takes no touches.
		if (!guiTexture.enabled)
		{
			ResetJoystick();
			return;
		}
		bool fingerHeld = false;
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			bool lifted = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
			Vector3 screenPoint = new Vector3(touch.position.x, touch.position.y, 0);
			if (lastFingerId == -1 && !lifted && guiTexture.HitTest(screenPoint))
			{
				lastFingerId = touch.fingerId;
			}
			if (touch.fingerId == lastFingerId && !lifted)
			{
				fingerHeld = true;
				// The finger keeps the pad when it slides off; the clamp holds it at the edge.
				Rect rect = guiTexture.GetScreenRect();
				float halfWidth = rect.width * 0.5f;
				float halfHeight = rect.height * 0.5f;
				position.x = Mathf.Clamp((touch.position.x - (rect.x + halfWidth)) / halfWidth, -1, 1);
				position.y = Mathf.Clamp((touch.position.y - (rect.y + halfHeight)) / halfHeight, -1, 1);
			}
		}
		if (!fingerHeld)
		{
			ResetJoystick();
		}
	}

	public virtual bool IsFingerDown()
	{
		return lastFingerId != -1;
	}

	public virtual void ResetJoystick()
	{
		lastFingerId = -1;
		position = Vector2.zero;
	}

	/// <summary>
	/// Sent by DevicePrefs with 1 when the Xperia Play keypad opens (the pad hides and goes idle)
	/// and 0 when it closes (the pad shows again).
	/// </summary>
	public virtual void XperiaPlayKeypad(int KeyBoardOn)
	{
		ResetJoystick();
		guiTexture.enabled = KeyBoardOn != 1;
	}
}
