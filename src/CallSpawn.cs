using UnityEngine;

public class CallSpawn : MonoBehaviour {

	/// <summary>
	/// Snaps a Player or snippereye to this object's x and keeps its own y. z becomes 0 because
	/// position starts zeroed.
	/// </summary>
	public  void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Player"||other.gameObject.tag == "snippereye") {
			Vector3 position;
			position = new Vector3 ();
			position.x = this.gameObject.transform.position.x ;
			position.y = other.gameObject.transform.position.y ;
			other.gameObject.transform.position = position;
		}
	}

}
