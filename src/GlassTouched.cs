/*
 * Plays the Touch animation when anything enters the trigger, if an animator is assigned.
 */
using UnityEngine;

public class GlassTouched : MonoBehaviour {
	public Animator anim;

	void OnTriggerEnter2D(){
		if(anim != null){
			anim.SetTrigger("Touch");
		}
	}
}
