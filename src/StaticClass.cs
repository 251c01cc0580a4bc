using UnityEngine;

/// <summary>
/// Values kept across scenes: players in the game, experience, difficulty, and the name, password
/// and description of the game to host.
/// </summary>
public class StaticClass : MonoBehaviour {
	public static int numberOfPlayer;
	public static int TotalExOfPlayer;
	public static string difficulty;
	public static string ServerName;
	public static string Password;
	public static string serverDescription;
}
