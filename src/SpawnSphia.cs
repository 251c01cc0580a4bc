/*
 * On the server only, network-spawns one of three prefabs every 25 s after a 3 s delay, then a
 * final batch of all three, and then stops.
 */
using UnityEngine;
using System;

public class SpawnSphia : MonoBehaviour {
	public static SpawnSphia instantce;
	public GameObject objectSPawn1;
	public GameObject objectSPawn2;
	public GameObject objectSPawn3;
	public int slSpawn;
	void Start () {
		// A static reference to the most recently started instance.
		instantce = this;
		if (Network.isServer) {
			InvokeRepeating ("SpawnObject", 3, 25);
		}
	}

	void SpawnObject() {
		// Random.Range with ints excludes the upper bound, so choice is 1, 2 or 3.
		int choice = UnityEngine.Random.Range (1, 4);
		if (slSpawn < 3) {
			switch (choice) {
			case 1:
				Network.Instantiate (objectSPawn1, this.transform.position, Quaternion.identity, 0);
				break;
			case 2:
				Network.Instantiate (objectSPawn2, this.transform.position, Quaternion.identity, 0);
				break;
			case 3:
				Network.Instantiate (objectSPawn3, this.transform.position, Quaternion.identity, 0);
				break;
			}

			slSpawn++;
		}

		// On the third call, slSpawn reaches 3 in the block above, so the same call also spawns
		// all three prefabs; it then becomes 4, and every later call spawns nothing.
		if (slSpawn == 3) {
			Network.Instantiate (objectSPawn1, this.transform.position, Quaternion.identity, 0);
			Network.Instantiate (objectSPawn2, this.transform.position, Quaternion.identity, 0);
			Network.Instantiate (objectSPawn3, this.transform.position, Quaternion.identity, 0);
			slSpawn++;
		}
	}
}
