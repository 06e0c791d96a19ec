/*
 * Forwards any trigger entry on this object to its parent as ActivateAI, waking the enemy's
 * behaviour.
 */
using UnityEngine;

[System.Serializable]
public class EnemyAI_Trigger : MonoBehaviour {
	private Transform ParentObject;

	public virtual void Awake () {
		this.ParentObject = this.gameObject.transform.parent;
	}

	public virtual void OnTriggerEnter () {
		this.ParentObject.SendMessage("ActivateAI");
	}

	public virtual void Main () {
	}
}
