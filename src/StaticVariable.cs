using UnityEngine;

/// <summary>
/// Save-me state kept across scenes: uses earned and whether the save-me screen is up.
/// </summary>
public class StaticVariable : MonoBehaviour {
	public static int number_save_me;
	public static bool is_save_me;
}
