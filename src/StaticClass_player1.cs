/*
 * Static weapon, facing and death flags that scripts share without holding a reference to each
 * other.
 */
using UnityEngine;

public class StaticClass_player1 : MonoBehaviour 
{
	public static bool isGun, isPistol,isKnife=false;
	public static bool isTurnLeft, isDie;
}
