using UnityEngine;

/// <summary>
/// Range flags and targets that an enemy's melee and shooting colliders set for it.
/// </summary>
public class Enemymove : MonoBehaviour {
	public bool isInMeling;
	public bool IsT2_Melee;
	public bool Isshoot;
	public GameObject playerAttack;
	public GameObject playerAttack1;
}
