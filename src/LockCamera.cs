/*
 * The first time a Player enters on the server, pins CameraFollow at this trigger's x. It also
 * enables the UnlockCamera on x with a zeroed count, so that script can free the camera later.
 */
using UnityEngine;

public class LockCamera : MonoBehaviour {
	public Transform x;
	/// <summary>
	/// isActive makes the lock fire only once.
	/// </summary>
	bool isActive = false;
	void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag ("Player") && Network.isServer && isActive == false) {
			x.transform.GetComponent<UnlockCamera>().enabled = true;
			isActive = true;
			CameraFollow.Instance.isMove = false;
			CameraFollow.Instance.triggerSpawn.transform.position = new Vector3(this.transform.position.x,0,-10);
			x.transform.GetComponent<UnlockCamera>().count = 0;
		}
	}
}
