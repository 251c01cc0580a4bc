using UnityEngine;

/// <summary>
/// No behaviour. The component has no runtime effect.
/// </summary>
public class Friendly : MonoBehaviour {

	// Use this for initialization
	public Friendly () {
	
	}
	
	void Start () {
		
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
