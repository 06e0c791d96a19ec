/*
 * Makes a fog layer trail the object named Camera along x while its texture scrolls vertically.
 * Awake decides once whether fog is shown: it stores a platform-based FogOn value when none
 * exists, then enables the renderer only when FogOn is at least 1.
 */
using UnityEngine;

[System.Serializable]
public class FollowObject : MonoBehaviour {

	public float Speed = 10;
	public float ScrollSpeed = 0.2f;
	public int PositionOffset = 100;

	private Transform	Target;
	private float offsetY;
	
	private Material ObjectMaterial;
	
	public void Awake ()
	{
		Target = GameObject.Find("Camera").transform;
		// The material instance lets the offset scroll without touching other users of the
		// material.
		ObjectMaterial = renderer.material;
		if (!PlayerPrefs.HasKey("FogOn"))
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
				if (iPhoneSettings.generation == iPhoneGeneration.iPad1Gen
				||  iPhoneSettings.generation == iPhoneGeneration.iPad2Gen) 
				PlayerPrefs.SetFloat("FogOn", 1.0f);
			else  PlayerPrefs.SetFloat("FogOn", 0);
			
			if (Application.platform == RuntimePlatform.Android)
				PlayerPrefs.SetFloat("FogOn", 1.0f);
		}
	
		if (PlayerPrefs.GetFloat("FogOn") < 1) renderer.enabled = false;
		else renderer.enabled = true;
	}
	
	public void Update ()
	{
		if (Target != null)
		{
			Vector3 position = transform.position;
			// At Speed 10 and 60 fps, each frame closes about a sixth of the gap to the camera x
			// minus PositionOffset.
			position.x = Mathf.Lerp(transform.position.x, Target.position.x - PositionOffset, Speed * Time.deltaTime);
			transform.position = position;
			// Repeat wraps the offset into [0, 1); at ScrollSpeed 0.2 the texture loops every 5 s.
			offsetY = Mathf.Repeat (Time.time * ScrollSpeed, 1);
			ObjectMaterial.SetTextureOffset ("_MainTex", new Vector2(0,offsetY));
		}
	}
}
