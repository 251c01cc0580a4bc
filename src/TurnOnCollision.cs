/*
 * Each time a Tank enters, stops CameraFollow from tracking and pins it three units left of this
 * trigger. Unlike LockCamera, it has no server check and no one-shot guard.
 */
using UnityEngine;

public class TurnOnCollision : MonoBehaviour {
bool isTurnOffCamera = false;

void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag ("Tank")) {
			isTurnOffCamera = true;
			CameraFollow.Instance.isMove = false;
			CameraFollow.Instance.triggerSpawn.transform.position = new Vector3(this.transform.position.x-3,0,-10);
		}
	}
	// Update is called once per frame
	void Update () {
	if(isTurnOffCamera){
	}
	}
}
