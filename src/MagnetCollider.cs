/*
 * Forwards ActivateMagnet to ActivateBase on MagnetAnchor, which must carry a MagnetBase
 * component.
 */
using System;
using UnityEngine;

[Serializable]
public class MagnetCollider : MonoBehaviour
{
	public Transform MagnetAnchor;

	public MagnetCollider()
	{
	}

	public virtual void ActivateMagnet()
	{
		((MagnetBase)MagnetAnchor.GetComponent(typeof(MagnetBase))).ActivateBase();
	}
}
