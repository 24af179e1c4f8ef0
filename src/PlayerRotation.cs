using UnityEngine;

/// <summary>
/// On the player. The enemy AIs hold it and read isPause.
/// </summary>
[System.Serializable]
public class PlayerRotation : MonoBehaviour {

	public bool isPause;
}
