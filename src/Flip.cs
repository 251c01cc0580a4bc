/*
 * Mirrors objectFlip horizontally when a collider tagged tagNameToFlip enters. After a flip,
 * further entries are ignored until a timer clears the flag.
 */
using UnityEngine;

public class Flip : MonoBehaviour {
	public string tagNameToFlip;
	public Transform objectFlip;
bool isFlip;
	// Use this for initialization
	void Start () {
		// FalseFlip clears the flag every 2 s from the start, so the pause after a flip can be
		// shorter than 2 s.
		InvokeRepeating ("FalseFlip", 0f, 2f);
	}
	
	void OnTriggerEnter2D(Collider2D other){
		
		if (other.CompareTag (tagNameToFlip) && isFlip == false) {
			Flips();
		}
	}
	void Flips(){
		isFlip = true;
		Vector3 scale = objectFlip.localScale;
		scale.x *= -1f;
		objectFlip.localScale = scale;
	}
	void FalseFlip(){
		isFlip = false;
	}
}
