/*
 * Each frame places this object 200 units above the map position last published by MapButton.
 */
using System;
using UnityEngine;

[Serializable]
public class MapRoboto : MonoBehaviour
{
	public MapRoboto()
	{
	}

	public virtual void Update()
	{
		transform.position = new Vector3(MapButton.currentMapPosition.x, (MapButton.currentMapPosition.y + 200), MapButton.currentMapPosition.z);
	}
}
