using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Stretches this object's X scale to suit the screen's aspect ratio, once at start-up.
/// </summary>
[Serializable]
public class AdjustAspectRatio : MonoBehaviour
{
	public AdjustAspectRatio () //Constructor
	{
	}
	
	public virtual void Start () //Start is called once when the object is set up
	{
		// A 3:2 screen gives scale 1; each 0.1 of extra width-to-height ratio adds 0.06, so 16:9
		// (about 1.78) gives about 1.17.
		float scaleFactor = (1f + (UnityBuiltins.parseFloat(Screen.width) / UnityBuiltins.parseFloat(Screen.height) - 1.5f) * 0.6f);
		Vector3 scale = transform.localScale;
		scale.x = scaleFactor;
		transform.localScale = scale;
	}
}
