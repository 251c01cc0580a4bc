/*
 * On the server only, spawns up to size networked enemies, one every timeDelay seconds starting
 * immediately. Each call picks a random prefab from Enemy and one of fixed spawn spots, and
 * instantiates it over the network so every client gets it. Once Count reaches size, the next call
 * cancels the repeating invoke.
 */
using UnityEngine;

public class EnemySpawnRandomNetwork : MonoBehaviour
{
    private int numberOfPlayer;
	public Transform pos;
	public int size;
	int Count;
	public GameObject[] Enemy;
	private bool isActive;
	public float timeDelay = 2.5f;
	// Use this for initialization
	void Start ()
	{
		
		if (Network.isServer)
		{
			isActive = false;
			// Clients never schedule spawns; Network.Instantiate on the server replicates each
			// enemy to them.
			InvokeRepeating ("StandAI", 0, timeDelay);
			Count = 0;
		}
	}

	void StandAI ()
	{ 
		if (Count < size)
		{ 
			int enemyIndex = Random.Range (0, Enemy.Length);
            Vector3 spawnPosition;
            spawnPosition = new Vector3();
            // The integer overload of Random.Range excludes its max, so spot is 0 to 3; spots 0
            // and 1 both give (13, 2), so that spot comes up half the time.
            int spot = Random.Range(0, 4);
            switch (spot) { 
                case 0:
                    spawnPosition.x = 13F;
                    spawnPosition.y = 2F;
                    break;
                case 1:
                    spawnPosition.x = 13F;
                    spawnPosition.y = 2F;
                    break;
                case 2:
                    spawnPosition.x = -13F;
                    spawnPosition.y = -3F;
                    break;
                case 3:
                    spawnPosition.x = 13F;
                    spawnPosition.y = -3F;
                    break;
                default:
                    spawnPosition.x = 13F;
                    spawnPosition.y = -3F;
                    break;
            }
			Network.Instantiate (Enemy [enemyIndex], spawnPosition, Quaternion.identity, 0);
			Count = Count + 1;
		}
		else
		{
			CancelInvoke ();
		}
	}
}
