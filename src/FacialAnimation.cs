/*
 * Blinks a face by switching one shared material between textures[0] (open) and textures[1]
 * (closed) on a FixedUpdate counter. At start it can put a set or random face texture on the
 * object named Roboto_Head. With useGlobal, the open-eye texture comes from
 * PlayerControl.EyeTexture instead. Shared materials are edited, so every renderer that uses them
 * changes, and OnApplicationQuit writes the inspector textures back.
 */
using UnityEngine;

[System.Serializable]
public class FacialAnimation : MonoBehaviour {

	public Texture texture;
	public Texture[] textures;
	public Texture2D faceTexture;
	public int changeInterval = 100;
	public int materialID = 0;
	public bool useGlobal = true;
	public bool RandomFace;
	public Texture[] RandomFaceTexture;

	private int index = 0;
	private int blinkCounter = 0;
	private GameObject Face;

	public void Awake()
	{
		renderer.sharedMaterials[materialID].mainTexture = textures[index];
		Face = GameObject.Find("Roboto_Head");
		if (!useGlobal && Face != null)
		{
			if (RandomFace)
			{
				int RandomFaceIndex = Random.Range(0, RandomFaceTexture.Length);
				Face.renderer.sharedMaterials[1].mainTexture = RandomFaceTexture[RandomFaceIndex];
			}
			else Face.renderer.sharedMaterials[1].mainTexture = faceTexture;
		}
	}


	public void FixedUpdate ()
	{	
		if (Face != null) //If this rig has a Face
		{
			blinkCounter++;
			if (blinkCounter > changeInterval)
			{
				if (index == 0)
				{
					index = 1;
					renderer.sharedMaterials[materialID].mainTexture = textures[index];
					// Closed for 10–19 steps, then open for 50–149 steps.
					changeInterval = 15 + Random.Range(-5,5);
					blinkCounter = 0;
				}
				else if (index == 1)
				{
					index = 0;
					if (useGlobal)renderer.sharedMaterials[materialID].mainTexture = PlayerControl.EyeTexture;
					else 			renderer.sharedMaterials[materialID].mainTexture = textures[index];			
					changeInterval = 100 + Random.Range(-50,50);
					blinkCounter = 0;
				}
			}
		}
	}
	
	public void AssignEyeTexture ()
	{
		if (Face != null)
			renderer.materials[materialID].mainTexture = PlayerControl.EyeTexture;
	}
	
	public void ResetBlink()
	{
		// Marks the eyes closed, so the next expired interval opens them.
		index = 1;
		blinkCounter = 0;
	}
	
	public void OnApplicationQuit ()
	{
		if (Face != null) Face.renderer.sharedMaterials[1].mainTexture = faceTexture;
		renderer.sharedMaterials[materialID].mainTexture = texture;
	}
}
