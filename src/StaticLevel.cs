using UnityEngine;

/// <summary>
/// The number of the level being played, kept across scenes.
/// </summary>
public class StaticLevel : MonoBehaviour {
	public static int numberLevel;
}
