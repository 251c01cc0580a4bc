/*
 * A child trigger that reports targets in melee range to the Enemymove on a parent object.
 * Colliders count only if their name contains "GameObject" and they are not tagged "Soda". Stay
 * and Enter set isInMeling and store the target. "GameObject3" goes into playerAttack1, and the
 * exact names "GameObject", "GameObject1" and "GameObject2" go into playerAttack.
 */
using System;
using UnityEngine;


public class ColAttackMelee : MonoBehaviour {
Enemymove parrentScript;
	// Use this for initialization
	void Start () {
		parrentScript = gameObject.GetComponentInParent < Enemymove> ();
		
	}
	
	void OnTriggerStay2D(Collider2D coll){

		// A name such as "GameObject7" passes the Contains check and sets isInMeling, but fills no
		// target slot.
		if (!coll.CompareTag ("Soda")&&coll.name.Contains ("GameObject")) {
			parrentScript.isInMeling=true;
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
		if (!coll.CompareTag ("Soda")&&coll.name.Contains ("GameObject")) {
			parrentScript.isInMeling=true;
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
		
		if (!coll.CompareTag ("Soda")&&coll.name.Contains ("GameObject")) {
			// When any one matching collider leaves, the flag is cleared even if another is still
			// inside, until the next Stay step sets it again.
			parrentScript.isInMeling=false;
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
