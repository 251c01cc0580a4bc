using UnityEngine;

/// <summary>
/// Same spawn loop as EnemySpawnRandomNetwork, run from the server for games with players.
/// </summary>
public class SpawnBonus : MonoBehaviour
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
        // Only games with two or more players keep this component enabled.
        if (StaticClass.numberOfPlayer < 2) {
            enabled = false;
            return;
        }
		if (Network.isServer)
		{
			isActive = false;
			InvokeRepeating ("StandAI", 0, timeDelay);
			Count = 0;
		}
	}

	void StandAI ()
	{ 
		if (Count < size)
		{ 
			int t0 = Random.Range (0, Enemy.Length);
            Vector3 v0;
            v0 = new Vector3();
            // Range gives 0 to 3: (13, 2) half the time, (-13, -3) and (13, -3) a quarter each.
            int t = Random.Range(0, 4);
            switch (t) { 
                case 0:
                    v0.x = 13F;
                    v0.y = 2F;
                    break;
                case 1:
                    v0.x = 13F;
                    v0.y = 2F;
                    break;
                case 2:
                    v0.x = -13F;
                    v0.y = -3F;
                    break;
                case 3:
                    v0.x = 13F;
                    v0.y = -3F;
                    break;
                default:
                    v0.x = 13F;
                    v0.y = -3F;
                    break;
            }
			Network.Instantiate (Enemy [t0], v0, Quaternion.identity, 0);
			Count = Count + 1;
		}
		else
		{
			// After size spawns the next call cancels every Invoke on this component.
			CancelInvoke ();
		}
	}
}
