using UnityEngine;

public class ColliderLimit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// A Player entering makes this solid, so it blocks them. Any other tag entering turns it back
	/// into a trigger.
	/// </summary>
	public void  OnTriggerEnter2D ( Collider2D other  ){
		if (other.gameObject.tag == "Player") {
			this.gameObject.collider2D.isTrigger = false;
		} else {
			this.gameObject.collider2D.isTrigger = true;
		}
	}
	public void OnTriggerStay2D(Collider2D other){
		
		if (other.gameObject.tag == "Player") {
			this.gameObject.collider2D.isTrigger = false;
		}
		
		
	}
	// Update is called once per frame
	void Update () {
	
	}
}
