using UnityEngine;

public class EnemyDie : MonoBehaviour {

	// Use this for initialization
	public EnemyDie () {
	
	}
	
	/// <summary>
	/// Does nothing, so callers get no effect.
	/// </summary>
	public void Die(){

	
	}
}
