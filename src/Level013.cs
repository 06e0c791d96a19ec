/*
 * Level 13's bonus outcomes, read by LevelEnd_ScorePark.
 */
using UnityEngine;

[System.Serializable]
public class Level013 : MonoBehaviour
{
	public static bool rescuedCivilian;
	public static bool killedImp;
}
