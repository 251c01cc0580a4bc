/*
 * Makes its character turn toward a player standing in this trigger and throw a grenade. The
 * variable_isPlay component on a parent is shared state: isPlay blocks new attacks until the
 * coroutine clears it about 1.4 s later, and isLeft decides both the turn and the grenade's
 * rotation.
 */
using UnityEngine;
using System.Collections;

public class Attack_ss2 : MonoBehaviour {
	public Animator animator;
	public GameObject grenade_ss;
	public GameObject character;
	public variable_isPlay va;
	public GameObject SS;
	private Monstermove ms;
	
	void Start () {
		ms = SS.GetComponent<Monstermove>();
		va = gameObject.GetComponentInParent<variable_isPlay>();
	}
	
	void OnTriggerStay2D(Collider2D coll){
		// The attack starts only when no attack is running and the Monstermove on SS is not dead.
		if(coll.CompareTag("Player") && !va.isPlay && !ms.isDie)
		{
			va.isPlay = true;
			if (gameObject.name == "Collider_left" && va.isLeft == true){
				Flip();
			}else if (gameObject.name == "Collider_right" && va.isLeft == false){
				Flip();
			}
			animator.SetTrigger("Attack");
			StartCoroutine (Grenade_ss());
		}
	}

	IEnumerator Grenade_ss() {
		yield return new WaitForSeconds (0.2f);
		if (va.isLeft == false){
			Instantiate (grenade_ss, character.transform.position, Quaternion.identity);
		}else{
			Instantiate (grenade_ss, character.transform.position, Quaternion.Euler(0,180,0));
		}	
		yield return new WaitForSeconds (1.2f);
		va.isPlay = false;
	}
	
	void Flip(){
		va.isLeft = !va.isLeft;
		Vector3 sc = character.transform.localScale;
		sc.x *= -1;
		character.transform.localScale = sc;
	}
}
