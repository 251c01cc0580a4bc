using UnityEngine;

/// <summary>
/// No behaviour. Adding or removing this component changes nothing at runtime.
/// </summary>
public class DropItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
