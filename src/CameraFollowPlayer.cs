/*
 * Follows the local player in a networked game. On a client, Start first snaps the camera onto the
 * first Player found. After one second, CheckPlayer selects the Player whose networkView is owned
 * here, and PlayerDie repeats that selection a second later. Update eases toward the chosen player
 * and moves the top and bottom colliders with it.
 */
using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour {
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
	public static CameraFollowPlayer Instance;
	Vector3 a = new Vector3(0,0,-10);
	public void Start(){
		Instance = this;
		if (Network.isClient) {
			Invoke ("FindHost", 0.5f);
		}
		Invoke ("CheckPlayer", 1f);
	}

	public void PlayerDie(){
		Invoke ("CheckPlayer", 1f);
	}
	void FindHost(){
		GameObject[] hostObj = GameObject.FindGameObjectsWithTag ("Player");
		if (hostObj.Length > 0) {
			transform.position = new Vector3 (hostObj [0].transform.position.x, hostObj [0].transform.position.y, -10);
		}
	}
	void CheckPlayer(){
		GameObject[] allPlayers = GameObject.FindGameObjectsWithTag ("Player");
		foreach (GameObject pl in allPlayers) {
			// When no player is owned locally, players keeps its previous value.
			if (pl.networkView.isMine == true) {
				players = pl;
				break;
			}
		}


	}
	// Update is called once per frame
	void Update () {
		if (players != null) {
			a.x = players.transform.position.x;
			a.y = Mathf.Clamp(players.transform.position.y,0,3f);
			transform.position = Vector3.Lerp (transform.position, a, 5 * Time.deltaTime);
		} else {
			// This fallback takes any Player-tagged object, which may belong to another peer,
			// until CheckPlayer runs again.
			players = GameObject.FindGameObjectWithTag ("Player");
		}

		collTop.transform.localPosition = new Vector3 (transform.position.x, 3.3f, 0);
		collBot.transform.localPosition = new Vector3 (transform.position.x, -5, 0);
	}

}
