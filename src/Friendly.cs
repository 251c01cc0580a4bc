using UnityEngine;

/// <summary>
/// No behaviour. The component has no runtime effect.
/// </summary>
public class Friendly : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
