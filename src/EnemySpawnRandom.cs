/*
 * Spawns a fixed number of randomly chosen enemy prefabs at randomly chosen points on a repeating
 * timer. Start schedules StandAI, which instantiates one enemy per call and counts it; once size
 * is reached, the next call cancels the schedule.
 */
using UnityEngine;

public class EnemySpawnRandom : MonoBehaviour {
    public float timeDelay =2.5f;
    public Transform pos;
    public int size;
    int Count;
    public GameObject[] Enemy;
    bool isActive;
	// Use this for initialization
	void Start () {
        isActive = false;
       
        // timeDelay is read only here, so changing it later does not alter the interval. With size
        // 5 and the default 2.5, spawns happen at 3, 5.5, 8, 10.5 and 13 seconds, and the call at
        // 15.5 stops the repetition.
        this.InvokeRepeating("StandAI", 3f, timeDelay);
        Count = 0;
	}
	
	// Update is called once per frame
	void Update () {
        

    }


    void StandAI()
    {
        if(Count < size)
        {
            // The integer overload excludes the upper bound, so every entry of Enemy can be
            // picked.
            int enemyIndex = Random.Range(0, Enemy.Length);
            Vector3 spawnPosition;
            spawnPosition = new Vector3();
            // Integer Random.Range excludes the upper bound, so spot is 0 to 3. Cases 0 and 1 share
            // a point, giving (13, 2) a 50% chance and each other point 25%.
            var spot = Random.Range(0, 4);
            switch (spot)
            {
                case 0:
                {
                    spawnPosition.x = 13;
                    spawnPosition.y = 2.0f;
                    break;
                }
                    
                case 1:
                    {
                        spawnPosition.x = 13;
                        spawnPosition.y=2.0f;
                        break;
                    }
                    
                case 2:
                    {
                        spawnPosition.x = -13;
                        spawnPosition.y = -3.0f;
                        break;
                    }
                    
                case 3:
                    {
                        spawnPosition.x = 13;
                        spawnPosition.y = -3.0f;
                        break;
                    }
                    
                default:
                    {
                        spawnPosition.x = 13;
                        spawnPosition.y = -3.0f;
                        break;
                    }
            }
            
            
            Instantiate(Enemy[enemyIndex], spawnPosition, Quaternion.identity);

            Count++;
        }
        else
        {
            // CancelInvoke with no arguments cancels every pending Invoke on this behaviour, not
            // only StandAI.
            this.CancelInvoke();
        }

    }
}
