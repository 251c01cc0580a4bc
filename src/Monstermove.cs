using UnityEngine;

/// <summary>
/// Health and death flag shared by the monster movers (AMonterMove, Monster5move and
/// MonsterMoveRange) and EnemyHealth, read by the scripts that only know a Monstermove.
/// </summary>
public class Monstermove : MonoBehaviour {
	public int mau = 1000;
	public bool isDie;
}
