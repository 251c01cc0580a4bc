/*
 * Once LockCamera enables it, counts enemy deaths reported through IncreaseEnemyDie. When count
 * reaches max, it sets CameraFollow.isMove back to true and disables itself.
 */
using UnityEngine;

public class UnlockCamera : MonoBehaviour {
	
	bool isUnlock = false;
	public static UnlockCamera  Instance;
	public int count = 0;
	public int max = 2;
	// Use this for initialization
	void Awake(){
		// Disabled on load, so Start and Update wait until LockCamera enables it; Instance stays
		// unset until then.
		this.enabled = false;
	}
	void Start () {
		Instance = this;
		Debug.Log ("max =" +max);
	}
	public void IncreaseEnemyDie(){
		count++;
		// Example: with max = 2, the second call releases the camera.
		if (count == max) {
			Debug.Log("max =" +max);
			Debug.Log(count);
			CameraFollow.Instance.isMove = true;
			this.enabled = false;
		}
	}
	// Update is called once per frame
	void Update () {
		if (count == max&&isUnlock == false) {
			CameraFollow.Instance.isMove = true;
			this.enabled = false;
			isUnlock = true;
		}
	
	}
}
