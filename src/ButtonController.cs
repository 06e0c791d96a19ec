using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Moves keypad focus through menu buttons with the horizontal axis and activates the focused
/// button with Jump, or with Return on the title menu.
/// </summary>
[Serializable]
public class ButtonController : MonoBehaviour
{
	public int Direction;
	
	public AudioClip ButtonSound;
	
	public GameObject[] Button;
	
	public GameObject[] ButtonHighlight;
	
	private int KeyPadVisible;
	
	private int focus;
	
	private float dpadValue;
	
	private bool HighlightActive;
	
	private int modifier;
	
	private bool DefaultHighlightOn;
	
	private float nextFire;
	
	public ButtonController () //Constructor
	{
		// -1 flips the axis so that right moves focus the way this menu's layout expects.
		Direction = -1;
		HighlightActive = true;
		modifier = 1;
	}
	
	public virtual void Start () //Start is called just before any of the Update methods is called the first time
	{
		KeyPadVisible = PlayerPrefs.GetInt("KeyPadVisible");
		int i = 0;
		for (; i < ButtonHighlight.Length; i++) {
			ButtonHighlight[i].renderer.enabled = false;
		}
		focus = 0;
		DefaultHighlightOn = false;
		nextFire = Time.time;
	}
	
	public virtual void Update () //Update is called every frame, if the MonoBehaviour is enabled
	{
		int i;
		if (!DevicePrefs.XperiaPlayKeypad) {
			i = 0;
			for (; i < ButtonHighlight.Length; i++) {
				ButtonHighlight[i].renderer.enabled = false;
			}
			DefaultHighlightOn = false;
		}
		else {
			// Nothing is done while the first button is inactive.
			if (!Button[0].active) {
				return;
			}
			if (!DefaultHighlightOn) {
				MakeHighlightVisible();
			}
			// With the second button inactive, the highest index is Length-2, so the last
			// highlight is skipped.
			if (!Button[1].active) {
				modifier = 2;
			}
			else {
				modifier = 1;
			}
			dpadValue = Input.GetAxis("Horizontal")* Direction;
			// A dead zone of 0.1 ignores tiny stick drift.
			if (!(Mathf.Abs(dpadValue) < 0.1f)) {
				// Repeats at most once every 0.25 seconds while the pad is held.
				if (!(Time.time <= nextFire)) {
					nextFire = Time.time + 0.25f;
					audio.PlayOneShot(ButtonSound);
					focus = (int)(focus + Mathf.Sign(dpadValue));
					// Focus wraps around at both ends of the list.
					if (focus > ButtonHighlight.Length - modifier) {
						focus = 0;
					}
					if (focus < 0) {
						focus = ButtonHighlight.Length - modifier;
					}
					i = 0;
					for (; i < ButtonHighlight.Length; i++) {
						ButtonHighlight[i].renderer.enabled = false;
					}
					ButtonHighlight[focus].renderer.enabled = true;
				}
			}
			if (Input.GetButtonUp("Jump")) {
				Button[focus].SendMessage("KeyPadEntry");
			}
			if (Application.loadedLevelName == "TitleMenu") {
				if (Input.GetKeyUp(KeyCode.Return)) {
					Button[focus].SendMessage("KeyPadEntry");
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the highlight at the current focus once, the first time the keypad is active.
	/// </summary>
	public virtual void MakeHighlightVisible () 
	{
		ButtonHighlight[focus].renderer.enabled = true;
		DefaultHighlightOn = true;
	}
	
	public virtual IEnumerator ResetHighlight () 
	{
		yield return new WaitForSeconds(0.2f);
		HighlightActive = true;
	}
}
