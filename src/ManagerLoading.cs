using UnityEngine;

public class ManagerLoading : MonoBehaviour {
	public GameObject x;
	// Use this for initialization
	void Start () {
		Invoke ("EnableSpawner", 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Runs one second after Start. Only the server enables the spawner.
	/// </summary>
	void EnableSpawner(){
		if (Network.isServer) {
			x.GetComponent<EnemySpawnRandomNetwork>().enabled = true;
		}
	}
}
