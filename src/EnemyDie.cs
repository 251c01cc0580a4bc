/*
 * Die has an empty body, so calling it changes nothing.
 */
using UnityEngine;

public class EnemyDie : MonoBehaviour {

	public void Die(){

	
	}
}
