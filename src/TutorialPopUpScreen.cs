/*
 * Keeps the tutorial overlay hidden and blank from Awake until PauseGame turns it on, and parents
 * it to the main camera in Start so it moves with the view.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialPopUpScreen : MonoBehaviour
{
	public TextMesh TitleText;
	public TextMesh DescriptionText1;
	public TextMesh DescriptionText2;
	public GameObject TutorialBG;
	public GameObject TutorialBGTop;
	public GameObject TutorialBGBottom;

	public virtual void Awake()
	{
		renderer.enabled = false;
		TutorialBG.renderer.enabled = false;
		TutorialBGTop.renderer.enabled = false;
		TutorialBGBottom.renderer.enabled = false;
		TitleText.text = string.Empty;
		DescriptionText1.text = string.Empty;
		DescriptionText2.text = string.Empty;
	}

	public virtual void Start()
	{
		transform.parent = Camera.main.transform;
	}

	public virtual void Main()
	{
	}
}
