using UnityEngine;

/// <summary>
/// Shared by an SS grenade thrower's colliders: isPlay while a throw runs, isLeft for its facing.
/// </summary>
public class variable_isPlay : MonoBehaviour {
	public bool isPlay;
	public bool isLeft;
}
