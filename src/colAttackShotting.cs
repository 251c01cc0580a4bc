/*
 * A child trigger that tells the parent Enemymove a target is in shooting range. It works like
 * ColAttackMelee but sets Isshoot instead of isInMeling. Matching names fill playerAttack, and
 * "GameObject3" fills playerAttack1. Stay and Enter match on the name alone; Exit also skips
 * colliders tagged "Soda".
 */
using UnityEngine;

public class colAttackShotting : MonoBehaviour {
Enemymove parrentScript;
	// Use this for initialization
	void Start () {
		parrentScript = gameObject.GetComponentInParent < Enemymove> ();
		
	}
	
	void OnTriggerStay2D(Collider2D coll){

		if (coll.name.Contains("GameObject")) {
		parrentScript.Isshoot=true;
			if(coll.name== "GameObject"){
				parrentScript.playerAttack = coll.gameObject;
			}
			if(coll.name== "GameObject1"){
				parrentScript.playerAttack = coll.gameObject;
			}
			if(coll.name== "GameObject2"){
				parrentScript.playerAttack = coll.gameObject;
			}
			if(coll.name== "GameObject3"){
				parrentScript.playerAttack1 = coll.gameObject;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.name.Contains("GameObject")) {
			parrentScript.Isshoot=true;
			// On entry, playerAttack is set for any matching name, including "GameObject3", which
			// also fills playerAttack1.
			parrentScript.playerAttack = coll.gameObject;
			if(coll.name== "GameObject"){
				parrentScript.playerAttack = coll.gameObject;
			}
			if(coll.name== "GameObject1"){
				parrentScript.playerAttack = coll.gameObject;
			}
			if(coll.name== "GameObject2"){
				parrentScript.playerAttack = coll.gameObject;
			}
			if(coll.name== "GameObject3"){
				parrentScript.playerAttack1 = coll.gameObject;
			}
		} 
	}
	void OnTriggerExit2D(Collider2D coll){
		
		if (!coll.CompareTag ("Soda") && coll.name.Contains ("GameObject")) {
			// When one matching collider leaves, Isshoot is cleared even if another is still
			// inside, until the next Stay step sets it again.
			parrentScript.Isshoot = false;
			if(coll.name== "GameObject"){
				parrentScript.playerAttack = null;
			}
			if(coll.name== "GameObject1"){
				parrentScript.playerAttack =null;
			}
			if(coll.name== "GameObject2"){
				parrentScript.playerAttack =null;
			}
			if(coll.name== "GameObject3"){
				parrentScript.playerAttack1 =null;
			}
		}
	}
}
