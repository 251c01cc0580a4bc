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
				// These use the integer overload, so offsetX is -3..2 and offsetY is 10..16.
				float offsetX = Random.Range(-3, 3);
				float offsetY = Random.Range(10, 17);
				// Only the server sends the shot, so every peer spawns the same single bullet.
				if (Network.isServer)
					this.networkView.RPC("Shoot", RPCMode.All, offsetX, offsetY);
				StartCoroutine("BulletDown");
			}
		}
	}

	IEnumerator BulletDown(){
		yield return new WaitForSeconds(1);
		isShotting = false;
	}
	
	[RPC]
	void Shoot(float offsetX, float offsetY){
		Vector3 spawnPosition;
		spawnPosition = new Vector3();
		// For example, a monster at (10, 0) with offsetX 2 and offsetY 12 spawns at (8, 12).
		spawnPosition.x = this.gameObject.transform.position.x - offsetX ;
		spawnPosition.y = this.gameObject.transform.position.y + offsetY;
		Instantiate(bulletDown, spawnPosition, this.gameObject.transform.rotation);
	}

}
