using UnityEngine;

/// <summary>
/// sinperkit clears nextenemy on every restart.
/// </summary>
public class PatrolBehavior2 : MonoBehaviour 
{
	public static bool nextenemy;
}
