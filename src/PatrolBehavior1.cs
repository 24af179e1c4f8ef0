using UnityEngine;

/// <summary>
/// sinperkit clears nextenemy on every restart.
/// </summary>
public class PatrolBehavior1 : MonoBehaviour 
{
	public static bool nextenemy;
}
