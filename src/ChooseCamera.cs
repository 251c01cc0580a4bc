using UnityEngine;

public class ChooseCamera : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Activates the first child. This throws if there are no children.
		this.gameObject.transform.GetChild (0).gameObject.SetActive (true);
	
	}
	

}
