/*
 * Chases and faces the nearest Player-tagged object like the other chase script, but it reads
 * death from the parent EnemyHealth and refreshes the target only every ten seconds. It also
 * scales each step by the stored distance. Update chases only while players exist, the enemy is
 * alive, the stored distance is within rangeToChase and a target is set.
 */
using UnityEngine;

public class EnemyFlip : MonoBehaviour {
	
	public Transform player;       
	public GameObject[] players;
	public float playerDistance;
	public bool isActive;
	public EnemyHealth scritpEnemyhealth;
	//Quản lí việc xoay của enemy
	private bool isFlip = true;
	public float movementSpeed = 1f;
	public int rangeToChase = 35;


	// Use this for initialization
	void Start () 
	{		
		scritpEnemyhealth = gameObject.GetComponentInParent<EnemyHealth> ();
		players = GameObject.FindGameObjectsWithTag ("Player");
		isActive = true;
		InvokeRepeating ("FindPlayer",0,10);
	}

	void FindPlayer()
	{
		players = GameObject.FindGameObjectsWithTag ("Player");
		//goi ham tim ra nguoi choi gan nhat
		player = NearestPlayer (players, out playerDistance).transform;
	}

	/// <summary>
	/// With no players it returns this enemy's own object and a distance of 0. FindPlayer then
	/// stores the enemy's own transform, and Update skips the chase because players is empty.
	/// </summary>
	public GameObject NearestPlayer(GameObject[] mangPlayers, out float khoangcach)
	{
		GameObject minPlayer;
		if (mangPlayers.Length > 0) {
			minPlayer = mangPlayers [0];
	
		} else {
			khoangcach=0;
			return this.gameObject;		
		}
		khoangcach = Vector3.Distance (mangPlayers [0].transform.position, transform.position);
		for (int i = 1; i < mangPlayers.Length; i++) {
			if (khoangcach >= Vector3.Distance (mangPlayers [i].transform.position, transform.position)) {
				khoangcach = Vector3.Distance (mangPlayers [i].transform.position, transform.position);
				minPlayer = mangPlayers [i];
			}
		}

		return minPlayer;
	}

	void Update()
	{
		if (players.Length > 0 && !scritpEnemyhealth.isDie && playerDistance <= rangeToChase && player!=null) {
			ChasePlayer ();
		}
	}
	
	public void ChasePlayer()
	{
		if (isActive) {
				if (transform.position.x > player.transform.position.x && isFlip) {
					this.Flip ();
				}
				if (transform.position.x < player.transform.position.x && !isFlip) {
					this.Flip ();
				}
				Vector3 movePlayer = player.position;
				// The fraction is movementSpeed·deltaTime/playerDistance. While the stored
				// distance still equals the gap, each step is about movementSpeed·deltaTime units
				// (0.02 at speed 1 and 0.02 s), so the pace stays near constant. After the target
				// moves, the step drifts from that pace until the next refresh.
				transform.position = Vector3.Lerp (transform.position, movePlayer, movementSpeed * Time.deltaTime*(1/playerDistance));	
		}
	}
	
	//xoay enemy theo trục Oy
	private void Flip()
	{
		isFlip = !isFlip;
		Vector3 local = transform.localScale;
		local.x *= -1;
		transform.localScale = local;	
	}
}
