/*
 * Eases the camera toward a target set by ObjectCamera and carries four boundary colliders along
 * its x. While isMove is true the target follows a Player. When LockCamera or TurnOnCollision
 * clear isMove, the camera is pinned to triggerSpawn's x until UnlockCamera sets it again.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public GameObject[] players;
	private float max;
	private float min;
	private float minY;
	private float maxY;
	public GameObject mainCamera;
	public GameObject collLeft;
	public GameObject collRight;
	public GameObject collTop;
	public GameObject collBot;

	public GameObject triggerSpawn;
	public bool isMove;
	public static CameraFollow Instance;
	public void Start(){
		Instance = this;
	}
	// Update is called once per frame
	void Update () {
		// Players are searched every frame; when none exist, target keeps its last value.
		players = GameObject.FindGameObjectsWithTag ("Player");
		if (players.Length > 0) {
			ObjectCamera(players);
		}

		transform.position = Vector3.Lerp (transform.position, target, 5 * Time.deltaTime);
		collLeft.transform.localPosition = new Vector3 (transform.position.x - 12, 0, 0);
		collRight.transform.localPosition = new Vector3 (transform.position.x + 5, 0, 0);

		collTop.transform.localPosition = new Vector3 (transform.position.x, 3.3f, 0);
		collBot.transform.localPosition = new Vector3 (transform.position.x, -5, 0);
	}
	Vector3 target = new Vector3 (0, 0, 0);
	public void ObjectCamera(GameObject[] mangPlayers){
		// Only element 0 is read, so max equals min and x lands on that player's own x.
		max = mangPlayers[0].transform.position.x;
		min = mangPlayers[0].transform.position.x;
		maxY = mangPlayers [0].transform.position.y;

		if (isMove) {
			target.x = (max + min) / 2;

			target.y = 0f;
			target.z = -10f;
			// Example: a player at (7, 4.5) gives target (7, 3, -10), since y is clamped to 0..3.
			target = new Vector3 (target.x, Mathf.Clamp (maxY, 0, 3f), -10);
		} else {
			// Both clamp limits are triggerSpawn's x, so the camera is pinned there whatever the
			// player does.
			target = new Vector3 (Mathf.Clamp (max, triggerSpawn.transform.position.x, triggerSpawn.transform.position.x), Mathf.Clamp (maxY, 0, 3f), -10);
		}

	}

}
