/*
 * Runs the wave cycle for a scene. Every 5 s, starting 5 s after Start, SpawnEnemy checks that no
 * object tagged "monster" remains and no wave is pending. It then shows a warning, plays the
 * warning clip twice and schedules CreateEnemy 3 s later. CreateEnemy advances the wave count and
 * spawns either one boss or a group of random enemies on either side of the play area. The
 * thirtieth count loads "EndMission" instead. OnGUI shows the wave number.
 */
using UnityEngine;

public class SV_TimeController : MonoBehaviour
{
    public GameObject objEnemy;
    public GameObject objEnemy1;
    public GameObject objEnemy2;
    public GameObject objBoss;
    public GameObject warning;
    public AudioClip waringClip;
    public Font font;

    public GameObject[] listEnemy;

    int index;

    /// <summary>
    /// Wave counter that starts at 1. CreateEnemy increments it before spawning, so the first wave
    /// spawned uses count 2.
    /// </summary>
    int enemyCount = 1;
	// Use this for initialization
	void Start ()
    {
        networkconnection = GameObject.Find("Network").GetComponent<NetworkConnection>();
        guiStyle.fontSize = 40;
        guiStyle.normal.textColor = Color.red;
        guiStyle.font = font;
        InvokeRepeating("SpawnEnemy", 5, 5);
    }

    [RPC]
    void CallSpawn()
    {
        InvokeRepeating("SpawnEnemy", 5, 5);
    }


    [RPC]
    public void SpawnEnemy()
    {        
        GameObject[] demTiengEnemy = GameObject.FindGameObjectsWithTag("monster");
        if (demTiengEnemy.Length == 0 && isInvoke==false)
        {
            // The warning object and first sound are skipped when enemyCount is 29, the call whose
            // CreateEnemy loads EndMission. Playsound still plays a second later.
            if (enemyCount != 29)
            {
                warning.SetActive(true);
                AudioSource.PlayClipAtPoint(waringClip, gameObject.transform.position, 0.07f);
            }
            Invoke("Playsound", 1);
            // index holds the value before the increment, so the label reads one less than
            // enemyCount. The first wave shows 1 and spawns 2 enemies.
            index = enemyCount;
            // Set until CreateEnemy runs, so a second check in these 3 s schedules no other wave.
            isInvoke = true;
            Invoke("CreateEnemy", 3f);
        }
    }
    void Playsound()
    {
        AudioSource.PlayClipAtPoint(waringClip, gameObject.transform.position, 0.07f);
    }

    bool isInvoke = false;
    NetworkConnection networkconnection;
    public void CreateEnemy()
    {
        warning.SetActive(false);
        enemyCount++;
        isInvoke = false;

        if (enemyCount == 30)
        {

            networkconnection.NextSence("EndMission");
        }
        else
        {
            // Counts 5, 10, 15, 20 and 25 spawn a single boss instead of regular enemies.
            if (enemyCount % 5 == 0)
            {
                Network.Instantiate(objBoss, transform.position, Quaternion.identity, 0);
            }
            else
            {
                // The array has one slot more than the loop fills, so a count of 7 spawns 7
                // enemies. Past 45 the count is capped at 49.
                if (enemyCount + 4 < 50)
                {
                    listEnemy = new GameObject[enemyCount + 1];
                }
                else
                {
                    listEnemy = new GameObject[50];
                }

                for (int i = 0; i < listEnemy.Length - 1; i++)
                {
                    // Integer Range excludes its upper bound, so randomNumber is 1–3 and side
                    // below is 1 or 2.
                    int randomNumber = Random.Range(1, 4);
                    switch (randomNumber)
                    {
                        case 1:
                            listEnemy[i] =
                                Network.Instantiate(objEnemy, transform.position, Quaternion.identity, 0) as GameObject;
                            break;
                        case 2:
                            listEnemy[i] =
                                Network.Instantiate(objEnemy1, transform.position, Quaternion.identity, 0) as GameObject;
                            break;
                        case 3:
                            listEnemy[i] =
                                Network.Instantiate(objEnemy2, transform.position, Quaternion.identity, 0) as GameObject;
                            break;
                    }


                    int side = Random.Range(1, 3);
                    // Side 1 places the enemy on the left, with x from -25 to -10. Side 2 places
                    // it on the right, with x from 15 to 25. In both cases y is from -4 to 2,
                    // replacing the spawner's position used at instantiation.
                    if (side == 1)
                    {
                        listEnemy[i].transform.position = new Vector3(Random.Range(-25f, -10f), Random.Range(-4f, 2f), 0f);
                    }
                    else
                    {
                        listEnemy[i].transform.position = new Vector3(Random.Range(15f, 25f), Random.Range(-4f, 2f), 0f);
                    }
                }
            }
        }

    }

    GUIStyle guiStyle = new GUIStyle();

    public void OnGUI()
    {
        // Draws a 100-pixel-wide label centred horizontally near the top using the red 40-point
        // style built in Start.
        GUI.Label(new Rect(Screen.width - Screen.width / 2 - 50, 45, 100, 10), "Wave :" + index.ToString(), guiStyle);
    }
}
