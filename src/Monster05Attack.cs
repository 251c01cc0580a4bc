using UnityEngine;
using System.Collections;

[RequireComponent (typeof (NetworkView))]
public class Monster05Attack : MonoBehaviour {

	public Animator animator;
	public GameObject bulletDown;
	private bool isShotting = false;

	void OnTriggerStay2D(Collider2D coll)
	{
		if (coll.CompareTag("Player")){
			// The latch allows one shot per second while a player stays inside.
			if (isShotting == false){
				isShotting = true;
				animator.SetTrigger("shotup");
				// These use the integer overload, so xx is -3..2 and yy is 10..16.
				float xx = Random.Range(-3, 3);
				float yy = Random.Range(10, 17);
				// Only the server sends the shot, so every peer spawns the same single bullet.
				if (Network.isServer)
					this.networkView.RPC("Shoot", RPCMode.All, xx, yy);
				StartCoroutine("BulletDown");
			}
		}
	}

	IEnumerator BulletDown(){
		yield return new WaitForSeconds(1);
		isShotting = false;
	}
	
	[RPC]
	void Shoot(float xx, float yy){
		Vector3 vt;
		vt = new Vector3();
		// For example, a monster at (10, 0) with xx 2 and yy 12 spawns at (8, 12).
		vt.x = this.gameObject.transform.position.x - xx ;
		vt.y = this.gameObject.transform.position.y + yy;
		Instantiate(bulletDown, vt, this.gameObject.transform.rotation);
	}

}
