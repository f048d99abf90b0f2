/*
 * Holds one static int, EndFlag, that any script may read or set.
 */
using UnityEngine;

[System.Serializable]
public class LevelProgressiveConfig : MonoBehaviour {

	[System.NonSerialized]
	public static int EndFlag;
}
