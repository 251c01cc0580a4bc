using UnityEngine;

/// <summary>
/// Raised when an arena map has been picked in the level menu.
/// </summary>
public class staticMap : MonoBehaviour {
	public static bool isChange;
}
