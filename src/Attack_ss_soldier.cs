/*
 * Turns a soldier toward a player inside its left or right trigger and fires its attack animation.
 * Flip keeps isLeft and isLeftFire on the parent variable component in step with the mirrored
 * scale of gameObjectMove.
 */
using UnityEngine;

public class Attack_ss_soldier : MonoBehaviour {
	public variable va;
	public GameObject gameObjectMove;
	public Animator animator;
	
	void Start () {
		va = gameObject.GetComponentInParent<variable>();
	}

	void OnTriggerStay2D(Collider2D coll){
		if(coll.CompareTag("Player")){
			animator.SetTrigger("Attack");
			if (gameObject.name == "Collider_left"  && va.isLeft == false){
				Flip();
			}
			else if (gameObject.name == "Collider_right"  && va.isLeft == true){
				Flip();
			}
		}
	}
	void Flip(){
		va.isLeft = !va.isLeft;
		va.isLeftFire = !va.isLeftFire;
		Vector3 scale = gameObjectMove.transform.localScale;
		scale.x *= -1;
		gameObjectMove.transform.localScale = scale;
	}
}
