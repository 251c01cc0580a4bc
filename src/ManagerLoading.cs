using UnityEngine;

public class ManagerLoading : MonoBehaviour {
	public GameObject x;
	// Use this for initialization
	void Start () {
		Invoke ("x0", 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Runs one second after Start. Only the server enables the spawner.
	/// </summary>
	void x0(){
		if (Network.isServer) {
			x.GetComponent<EnemySpawnRandomNetwork>().enabled = true;
		}
	}
}
