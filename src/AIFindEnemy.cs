/*
 * Moves this object toward the nearest object tagged "monster". Awake starts a once-a-second
 * search that stores the nearest target in player and its distance in playerDistance. Update reads
 * those cached values every frame. When the target is within rangeToChase, ChasePlayer turns the
 * object to face it and eases it closer. It does not move once the parent FriendlyMonsterMove
 * reports isDie or isActive is false.
 */
using UnityEngine;

public class AIFindEnemy : MonoBehaviour {

    public Transform player;
    public GameObject[] players;
    public float playerDistance;
    public bool isActive;
    FriendlyMonsterMove ms;

    //Speed Encreasement
    //kind of how fast moves to target
    public float movementSpeed = 1f;
    /// <summary>
    /// Starts true. ChasePlayer flips while this is true if the target is on the left, and while it
    /// is false if the target is on the right.
    /// </summary>
    bool isFlip = true;
    public int rangeToChase = 35;

    void Awake()
    {
        ms = gameObject.GetComponentInParent<FriendlyMonsterMove>();

        players = GameObject.FindGameObjectsWithTag("monster");
        isActive = true;
        InvokeRepeating("FindPlayer", 0, 1);
    }

    void FindPlayer()
    {
        players = GameObject.FindGameObjectsWithTag("monster");
        if (players.Length > 0)
            player = NearestPlayer(players, out playerDistance).transform;

    }

    /// <summary>
    /// Linear scan that keeps the smallest distance. Because of the &gt;= test, the later element
    /// wins a tie. The array must hold at least one element, which FindPlayer checks first.
    /// </summary>
    public GameObject NearestPlayer(GameObject[] mangPlayers, out float khoangcach)
    {
        GameObject minPlayer = mangPlayers[0];
        khoangcach = Vector3.Distance(mangPlayers[0].transform.position, transform.position);
        for (int i = 1; i < mangPlayers.Length; i++)
        {
            if (khoangcach >= Vector3.Distance(mangPlayers[i].transform.position, transform.position))
            {
                khoangcach = Vector3.Distance(mangPlayers[i].transform.position, transform.position);
                minPlayer = mangPlayers[i];
            }
        }
        return minPlayer;
    }

    void Update()
    {       
        // playerDistance is refreshed only once a second, so within that second the range test
        // uses the last measured distance.
        if (players.Length > 0 && playerDistance <= rangeToChase && player != null)
        {
            ChasePlayer();
        }
    }

    public void ChasePlayer()
    {
        if (ms.isDie == false && isActive)
        {
            if (this.transform.position.x > player.transform.position.x && isFlip == true)
                this.Flip();
            if (this.transform.position.x < player.transform.position.x && isFlip == false)
                this.Flip();
            var playerPos = player.position;

            // Each frame moves a fixed fraction of the remaining gap, so motion slows near the
            // target. With movementSpeed 1 and a 0.02 s frame, that is about 0.29% of the gap.
            transform.position = Vector3.Lerp(transform.position, playerPos, movementSpeed * Time.deltaTime / 7);
        }
    }

    private void Flip()
    {
        isFlip = !isFlip;
        var localScale = transform.localScale;
        localScale.x *= -1;
        transform.localScale = localScale;
    }
}
