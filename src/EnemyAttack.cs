/*
 * Drives an enemy's walk-attack animation from its trigger: while an object tagged Player or
 * Friendly stays inside, it sends one RPC that sets the isWalkAttack bool, and when such an object
 * leaves it sends one that clears it. The issend flag limits this to one "true" RPC per stay and
 * is cleared on exit.
 */
using UnityEngine;

public class EnemyAttack : MonoBehaviour {

	public Animator animator;
	private GameObject player;          
	private bool playerInRange;          
	private float timer;                 
	private bool issend = false;
	

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.CompareTag ("Player")||other.CompareTag("Friendly"))
			playerInRange = true;
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if ((other.CompareTag ("Player") || other.CompareTag ("Friendly")) && !issend) {
			issend=true;
			networkView.RPC ("SetAnimationTrue", RPCMode.All, "isWalkAttack");
		}

	}

	void OnTriggerExit2D(Collider2D other) {
				if (other.CompareTag ("Player") || other.CompareTag ("Friendly")) {
						networkView.RPC ("SetAnimationFalse", RPCMode.All, "isWalkAttack");
						playerInRange = false;
						issend = false;
				}
		}

	/// <summary>
	/// Both RPCs are sent with RPCMode.All, so they also run locally and each peer's animator gets
	/// the same bool.
	/// </summary>
	[RPC]
	void SetAnimationTrue(string ani)
	{
		animator.SetBool (ani, true);
	}

	[RPC]
	void SetAnimationFalse(string ani)
	{		
		animator.SetBool (ani, false);
	}
}
