/*
 * Copies observe's position onto this object each frame, and disables itself once observe is null
 * or destroyed.
 */
using UnityEngine;

public class ObserveGameObject : MonoBehaviour {

	public GameObject observe;
	void Update () {
		if (observe != null) {
			this.transform.position = observe.transform.position;
		} else {
			this.enabled = false;
		}
	}
}
