/*
 * On the server, spawns a random prefab from monster 5 units right of tranformGO every 5 seconds
 * after a 1-second delay, stopping after max spawns; spawnRPC spawns a chosen index locally after
 * a bounds check.
 */
using UnityEngine;

public class MonsterSpawnBoss : MonoBehaviour {
	public int max = 10;
	private int quantity;
	public Transform tranformGO;
	public GameObject[] monster;

	// Use this for initialization
	void Start () {
		// Disabling the component only stops Update; the repeating Invoke still runs.
		enabled = false;
		if(Network.isServer)
			InvokeRepeating("Monster",1f,5f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	

	void Monster (){
		if(quantity < max){
			quantity++;
			Vector3 spawnPosition;
			spawnPosition = new Vector3();
			spawnPosition.x = tranformGO.position.x + 5;
			spawnPosition.y = tranformGO.position.y;
			int index = Random.Range(0,monster.Length);
			Network.Instantiate(monster[index],spawnPosition,Quaternion.identity,0);
		}
	}
	
	[RPC]
	void spawnRPC(Vector3 position,int i){
		if(monster == null || i < 0 || i >= monster.Length)
			return;
		Spawner.Spawn(monster[i],position,Quaternion.identity);
	}
}
