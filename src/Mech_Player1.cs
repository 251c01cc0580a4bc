using UnityEngine;

/// <summary>
/// The soldier who can also pilot the mech. Mech_Gun fires the mech's guns and rockets while
/// isMech is set.
/// </summary>
public class Mech_Player1 : Player1 {
	public bool isMech;
}
