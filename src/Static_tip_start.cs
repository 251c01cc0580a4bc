/*
 * Static tip flags and a step counter, readable from any script without an instance.
 */
using UnityEngine;

public class Static_tip_start : MonoBehaviour {

	public static int is_tip_fire;
	public static int is_tip_reload;
	public static int is_tip_change_weapon;
	public static int is_tip_stick = 0;
	public static int step;

}
