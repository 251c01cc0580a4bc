using UnityEngine;

public class DestroyTime : MonoBehaviour {
	
	public float time;
	
	// Use this for initialization
	void Start () {
		// The delay counts from Start. A time of 0 removes the object at the end of this frame.
		Destroy(gameObject,time);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
