/*
 * Eases a camera toward target and moves four boundary colliders with it. Update looks up a Player
 * but never uses it. target changes only when ObjectCamera is called; until then it stays at the
 * origin.
 */
using UnityEngine;

public class CameraSingle : MonoBehaviour {
	public GameObject players;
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
	public static CameraSingle Instance;
	public void Start(){
		Instance = this;
	}
	// Update is called once per frame
	void Update () {
		// Rotation is rebuilt each frame with x and y set to zero and the current x angle used as
		// z.
		transform.rotation = Quaternion.Euler(0, 0,transform.rotation.eulerAngles.x);
		players = GameObject.FindGameObjectWithTag ("Player");
		if (players != null) {
		}
		
		transform.position = Vector3.Lerp (transform.position, target, 5 * Time.deltaTime);
		collLeft.transform.localPosition = new Vector3 (transform.position.x - 12, 0, 0);
		collRight.transform.localPosition = new Vector3 (transform.position.x + 5, 0, 0);
		
		collTop.transform.localPosition = new Vector3 (transform.position.x, 3.3f, 0);
		collBot.transform.localPosition = new Vector3 (transform.position.x, -5, 0);
	}
	Vector3 target = new Vector3 (0, 0, 0);
	public void ObjectCamera(GameObject[] mangPlayers){
		// Only the first element is read, so the midpoint equals that object's x.
		max = mangPlayers[0].transform.position.x;
		min = mangPlayers[0].transform.position.x;
		maxY = mangPlayers [0].transform.position.y;
		
		if (isMove) {
			Debug.Log (max + min);
			target.x = (max + min) / 2;
			
			target.y = 0f;
			target.z = -10f;
			target = new Vector3 (target.x, Mathf.Clamp (maxY, 0, 3f), -10);
		} else {
			// Both clamp limits are triggerSpawn's x, so x is pinned there, while y is clamped to
			// 0..3.
			target = new Vector3 (Mathf.Clamp (max, triggerSpawn.transform.position.x, triggerSpawn.transform.position.x), Mathf.Clamp (maxY, 0, 3f), -10);
		}
		
	}
}
