using UnityEngine;

/// <summary>
/// Holds no behaviour; Start and Update are both left empty.
/// </summary>
public class Monster5Flip : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
