/*
 * The how-to-play page. ImageButton steps ScreenPosition through 0 to 5, and each frame this
 * renderer shows the matching texture from Screens.
 */
using UnityEngine;

[System.Serializable]
public class TutorialScreen : MonoBehaviour
{
	public static int ScreenPosition;
	public Texture[] Screens;

	public virtual void Update()
	{
		renderer.material.mainTexture = Screens[ScreenPosition];
	}
}
