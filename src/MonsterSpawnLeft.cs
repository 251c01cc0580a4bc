/*
 * When a player first enters the trigger on the server, spawns AI 14 units left of tranformGO,
 * then once more 2 seconds later.
 */
using UnityEngine;

public class MonsterSpawnLeft : MonoBehaviour {
	
	public Transform tranformGO;
	public GameObject AI;
	
	private bool isActive;

	// Use this for initialization
	void Start () {
		isActive = false;
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.CompareTag("Player") && Network.isServer && !isActive){
			Monster();
			Invoke("Monster",2f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void Monster(){
		// Setting isActive here makes any later trigger entry do nothing.
		isActive = true;
		Vector3 spawnPosition;
		spawnPosition = new Vector3();
		spawnPosition.x = tranformGO.position.x - 14;
		spawnPosition.y = tranformGO.position.y;
		Network.Instantiate(AI,spawnPosition,Quaternion.identity,0);
	}
}
