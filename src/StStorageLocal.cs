using UnityEngine;

/// <summary>
/// Local storage of the player's saved strings.
/// </summary>
public static class StStorageLocal {
	/// <summary>
	/// The string saved under key, empty when nothing is saved.
	/// </summary>
	public static string get(string key){
		return PlayerPrefs.GetString(key);
	}
}
