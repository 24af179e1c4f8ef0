using UnityEngine;

/// <summary>
/// Every enemy AI freezes while enemiesStop is set.
/// </summary>
[System.Serializable]
public class SniperEnemyAI : MonoBehaviour {

	[System.NonSerialized]
	public static bool enemiesStop;
}
