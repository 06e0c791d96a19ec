/*
 * Reparents this object under the inspector-assigned Parent transform once, when Start runs.
 */
using System;

[System.Serializable]
public class ParentObject : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform Parent;

	public virtual void Start()
	{
		this.transform.parent = Parent;
	}

	public virtual void Main()
	{
	}
}
