using UnityEngine;

public class DestroyAfterSecond : MonoBehaviour {
	public float second = 1f;
	// Use this for initialization
	void Start () {
		// The object is destroyed second seconds after Start, 1 by default.
		Destroy (this.gameObject,second);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
