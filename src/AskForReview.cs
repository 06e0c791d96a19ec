using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
[Serializable]
public class AskForReview : MonoBehaviour
{
	public AskForReview () //Constructor
	{
	}
}
