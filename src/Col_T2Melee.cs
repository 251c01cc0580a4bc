/*
 * Sets the parent Enemymove's IsT2_Melee flag while any collider whose name contains "GameObject"
 * overlaps this trigger, and clears it when one leaves. Unlike ColAttackMelee, there is no "Soda"
 * tag check.
 */
using UnityEngine;

public class Col_T2Melee : MonoBehaviour {
Enemymove parrentScript ;
	// Use this for initialization
	void Start () {
		parrentScript = gameObject.GetComponentInParent<Enemymove>();

	}
	
	void OnTriggerStay2D (Collider2D coll){
		if(coll.name.Contains("GameObject")){
			parrentScript.IsT2_Melee=true;
		}
	}
	void OnTriggerEnter2D (Collider2D coll){
		if(coll.name.Contains("GameObject")){
			parrentScript.IsT2_Melee=true;
		}
	} 
	void OnTriggerExit2D (Collider2D coll){
		if(coll.name.Contains("GameObject")){
			// When one matching collider leaves, the flag is cleared even if another is still
			// inside; the next Stay step sets it again.
			parrentScript.IsT2_Melee=false;
		}
	} 
}
