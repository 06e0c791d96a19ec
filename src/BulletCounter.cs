using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Holds a display reference and a count but does nothing with them.
/// </summary>
[Serializable]
public class BulletCounter : MonoBehaviour
{
	public TextMesh Display;
	
	private int count;
	
	public BulletCounter () //Constructor
	{
	}
}
