/*
 * Plays the Fart animation on every peer when a player enters this trigger.
 */
using UnityEngine;

[RequireComponent (typeof (NetworkView))]
public class Fart : MonoBehaviour {
	
	public Animator anim;
	
	void OnTriggerEnter2D(Collider2D other){
		if(other.CompareTag("Player")){
			this.networkView.RPC ("RPCAnimation" , RPCMode.All);
		}
	}
	
	[RPC]
	void RPCAnimation(){
		anim.SetTrigger("Fart");
	}
}
