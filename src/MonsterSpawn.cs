/*
 * Runs a one-time spawn wave when a player enters the trigger on the server. It locks the camera,
 * spawns one aheadAI at once and one AI per second up to maxCount. It then spawns enemy7, stops
 * repeating and unlocks the camera. Camera changes go out as buffered RPCs so late joiners receive
 * them too.
 */
using UnityEngine;

public class MonsterSpawn : MonoBehaviour {
	
	public int maxCount = 5;
	public Transform tranformGO;
	
	public GameObject AI;
	
	public GameObject aheadAI;
	
	public GameObject enemy7;
	
	private int count;
	
	private bool isActive;

	// Use this for initialization
	void Start () {
		isActive = false;
		count = 0 ;
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.CompareTag("Player") && Network.isServer && !isActive){
			isActive = true; 
			InvokeRepeating("Monster",0f,1f);
			StandAI();
			networkView.RPC ("TurnOn",RPCMode.AllBuffered);
		}
	}
	
	[RPC]
	void TurnOn()
	{
		CameraFollow.Instance.isMove = false;
		CameraFollow.Instance.triggerSpawn.transform.position = new Vector3(transform.position.x,0,-10);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void StandAI(){
		float Pos_Y = Random.Range(-1f, -2f);
		
		Vector3 spawnPosition;
		spawnPosition = new Vector3();
		// Places it 15 units right of tranformGO at a random height between -2 and -1.
		spawnPosition.x = tranformGO.position.x + 15;
		spawnPosition.y = Pos_Y;
		Network.Instantiate(aheadAI,spawnPosition,Quaternion.identity,0);
	}
	
	void Enemy7(){
		Vector3 spawnPosition;
		spawnPosition = new Vector3();
		spawnPosition.x = tranformGO.position.x + 13;
		spawnPosition.y = -2;
		Network.Instantiate(enemy7,spawnPosition,Quaternion.identity,0);
	}
	
	void Monster (){
		Debug.Log ("zo");
		// With maxCount 5, the calls at 0 to 4 seconds spawn five AIs and the call at 5 seconds
		// ends the wave.
		if(count<maxCount){
			float Pos_Y = Random.Range(-4f,-2f);
			
			Vector3 spawnPosition;
			spawnPosition = new Vector3();
			count++;
			spawnPosition.x = tranformGO.position.x + 15;
			spawnPosition.y = Pos_Y;
			Network.Instantiate(AI,spawnPosition,Quaternion.identity,0);
		}
		else{
			Enemy7();
			CancelInvoke();
			networkView.RPC ("TurnOff",RPCMode.AllBuffered);
		}
	}
	
	[RPC]
	void TurnOff()
	{
		CameraFollow.Instance.isMove = true;
	}
}
