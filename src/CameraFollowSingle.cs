/*
 * Works like CameraFollowPlayer but without host snapping or PlayerDie. After one second,
 * CheckPlayer picks the locally owned Player, and Update eases the camera toward it and moves the
 * top and bottom colliders.
 */
using UnityEngine;

public class CameraFollowSingle : MonoBehaviour {
	public GameObject players;
	private float x;
	private float y;
	public GameObject mainCamera;
	public GameObject collLeft;
	public GameObject collRight;
	public GameObject collTop;
	public GameObject collBot;

	public GameObject triggerSpawn;
	public bool isMove;
	Vector3 a = new Vector3(0,0,-10);
	public void Start(){
		Invoke ("CheckPlayer", 1f);
	}
	void CheckPlayer(){
		GameObject[] allPlayers = GameObject.FindGameObjectsWithTag ("Player");
		foreach (GameObject pl in allPlayers) {
			if (pl.networkView.isMine == true) {
				players = pl;
				break;
			}
		}
		
		
	}
	// Update is called once per frame
	void Update () {
		if (players != null) {
			// Example: a player at x = 15 gives target x = 11, because x stays within -11..11 and
			// y within 0..3.
			a.x = Mathf.Clamp(players.transform.position.x,-11f,11f);
			a.y = Mathf.Clamp(players.transform.position.y,0,3f);
			transform.position = Vector3.Lerp (transform.position, a, 5 * Time.deltaTime);
		} else {
			players = GameObject.FindGameObjectWithTag ("Player");
		}
		collTop.transform.localPosition = new Vector3 (transform.position.x, 3.3f, 0);
		collBot.transform.localPosition = new Vector3 (transform.position.x, -5, 0);
	}

}
