/*
 * A click calls Load on every peer, hiding two assigned objects and this button.
 */
using UnityEngine;

public class SkipButton : MonoBehaviour {
	public GameObject camera;
	public GameObject colider;
	[RPC]
	void Load () {
		camera.SetActive(false);
		colider.SetActive(false);
		transform.localScale = new Vector3(0 , 0 , 0);

	}
	void OnMouseDown(){
		networkView.RPC("Load", RPCMode.All);
	}
}
