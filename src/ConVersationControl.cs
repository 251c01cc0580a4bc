/*
 * ProcessScence broadcasts Load to every peer, this one included. Load hides the assigned camera
 * and collider and shrinks this object to zero scale.
 */
using UnityEngine;

public class ConVersationControl : MonoBehaviour {
	public GameObject camera;
	public GameObject colider;
	public string senceName=string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	public void ProcessScence(){
		networkView.RPC ("Load", RPCMode.All);
	}
	[RPC] void Load(){
		camera.SetActive (false);
		colider.SetActive (false);
		this.transform.localScale = new Vector3 (0, 0, 0);
	}
}
