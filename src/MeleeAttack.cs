/*
 * Sets the Attack bool when a player enters the trigger, and TurnOff clears it.
 */
using UnityEngine;

public class MeleeAttack : MonoBehaviour {
	
	public Animator anim;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if(other.CompareTag("Player")){
			anim.SetBool("Attack",true);
		}
	}
	
	void TurnOff(){
		anim.SetBool("Attack",false);
	}
}
