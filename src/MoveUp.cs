/*
 * Eases the object upward by direction units from where it starts.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour {
	 Vector3 target;
	public int direction = 5;

	void Start () {
		target = new Vector3 (transform.position.x, transform.position.y + direction, transform.position.z);

	}
	
	void Update () {
		// Each frame covers deltaTime/5 of the remaining distance (about 0.33% at 60 fps), so it
		// slows down and never quite reaches the target.
		transform.position = Vector3.Lerp (transform.position,target,Time.deltaTime/5f);

	}
}
