/*
 * Moves an enemy toward the nearest Player-tagged object while it is within rangeToChase,
 * mirroring it to face that target. A repeating invoke refreshes the target and its distance every
 * three seconds. Update moves the enemy every frame using those stored values, so the distance can
 * be up to three seconds old. Chasing pauses while the parent Monstermove reports death or
 * isActive is false.
 */
using UnityEngine;

public class EnemyFindPlayer : MonoBehaviour {
	
	public Transform player;       
	public GameObject[] players;
	public float playerDistance;
	private Monstermove ms;
	public bool isActive;
	//Quản lí việc xoay của enemy
	private bool isFlip = true;
	public float movementSpeed = 1f;
	public int rangeToChase = 35;

	void Awake () 
	{		
		players = GameObject.FindGameObjectsWithTag ("Player");
		isActive = true;
		ms=gameObject.GetComponentInParent<Monstermove>();
		InvokeRepeating ("FindPlayer",0,3);
	}

	void FindPlayer()
	{
		players = GameObject.FindGameObjectsWithTag ("Player");
		if (players.Length > 0) {
			player = NearestPlayer (players, out playerDistance).transform;
		}
	}

	/// <summary>
	/// The array must have at least one entry. Because the test is &gt;=, a later player at exactly
	/// the same distance replaces an earlier one.
	/// </summary>
	public GameObject NearestPlayer(GameObject[] mangPlayers, out float khoangcach)
	{
		GameObject minPlayer = mangPlayers [0];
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
		if (players.Length > 0 && playerDistance <= rangeToChase && player!=null) {
			ChasePlayer ();
		}
	}
	
	public void ChasePlayer()
	{
		if (!ms.isDie && isActive) {
				// isFlip records which way scale.x currently faces, so the enemy flips only when
				// the target crosses sides and not on every frame.
				if (transform.position.x > player.transform.position.x && isFlip) {
					this.Flip ();
				}
				if (transform.position.x < player.transform.position.x && !isFlip) {
					this.Flip ();
				}
				Vector3 movePlayer = player.position;
				// The fraction is movementSpeed·deltaTime/7: at speed 1 and 0.02 s per frame, the
				// enemy covers about 0.003 of the remaining gap.
				gameObject.transform.position = Vector3.Lerp (transform.position, movePlayer, movementSpeed * Time.deltaTime*(1/7f));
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
