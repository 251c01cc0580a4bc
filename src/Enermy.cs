/*
 * Chases the nearest Player-tagged object, searching the scene again on every Update, and syncs
 * its position and helth through its NetworkView. Damage and delayed destruction arrive as RPCs.
 * The trigger callbacks only log messages.
 */
using UnityEngine;
using System.Collections;

public class Enermy : MonoBehaviour {
	
	public GameObject BloodEnemy;
	public int helth = 1000;
	public string name=string.Empty;
	public string tag=string.Empty;
	public float timeBetweenAttacks = 0.5f;
	public float attackDamage = 10f;
	public float defence = 1f;
	public float speed=5.0f;
	//xac định goc nhìn
	private bool isFlip  = true;


	bool isdie;
	ParticleSystem dieParticle;
	private Animator animator;

	void Awake ()
	{
		// Registers this script as the serialized component, so OnSerializeNetworkView streams its
		// state.
		networkView.observed = this;
	}
	
	void Start() 
	{
		animator = gameObject.GetComponent<Animator> ();
		dieParticle=gameObject.GetComponentInChildren<ParticleSystem>();
	}
	
	void Update()
	{
		GameObject[] players = GameObject.FindGameObjectsWithTag ("Player");
		if (players.Length > 0) {
			float distance;
			GameObject player = NearestPlayer (players, out distance);
			ChasePlayer (player, distance);
		}
	}
	
	public void Flip()
	{
		isFlip = !isFlip;
		Vector3 local = transform.localScale;
		local.x *= -1;
		transform.localScale = local;
	}
	
	public void ChasePlayer(GameObject player,float distance)
	{
		if (!isdie) {
			if (transform.position.x > player.transform.position.x && isFlip) {
				this.Flip ();
			}
			if (transform.position.x < player.transform.position.x && !isFlip) {
				this.Flip ();
			}
			// The fraction is deltaTime/distance, and distance is the current gap, so each frame
			// covers about deltaTime units. At distance 5 and 0.02 s, the fraction is 0.004 of the
			// gap, which is 0.02 units, about one unit per second at any range.
			transform.position = Vector3.Lerp (transform.position, player.transform.position, Time.deltaTime / distance);
		}
	}
	
	
	public GameObject NearestPlayer(GameObject[] mangPlayers, out float distance)
	{
		GameObject minPlayer = mangPlayers [0];
		distance = Vector3.Distance (mangPlayers [0].transform.position, transform.position);
		for (int i = 1; i < mangPlayers.Length; i++) {
			// Because the test is >=, a later player at the same distance wins the tie. The array
			// must not be empty.
			if (distance >= Vector3.Distance (mangPlayers [i].transform.position, transform.position)) {
				distance = Vector3.Distance (mangPlayers [i].transform.position, transform.position);
				minPlayer = mangPlayers [i];
			}
		}
		return minPlayer;
	}

	void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		//neu la gui du lieu
		if (stream.isWriting) {
			int helth1 = helth;
			// transform.position is a property and cannot be passed by ref, so it is copied into a
			// local before Serialize.
			Vector3 myPosition = transform.position;
			stream.Serialize (ref myPosition);
			stream.Serialize (ref helth1);
			Debug.Log ("wr"+helth1);
		} else {
			//Neu la nhan du lieu
			Vector3 myPosition = Vector3.zero;
			int helthPlayer=0;
			stream.Serialize (ref myPosition);
			stream.Serialize (ref helthPlayer);
			// The reader replaces its health and position with the owner's values on every sync.
			helth=helthPlayer;
			transform.position = myPosition;
			Debug.Log ("Reading"+helth);
		}
	}

	[RPC]
	void TakeDamage(int amount)
	{
		helth-= amount;
	}

	[RPC]
	void DestroyMonster(float time)
	{
		// The destroy is scheduled after time seconds on each peer that receives the RPC.
		Destroy(this.gameObject, time);
	}

	
	IEnumerator DieParticles(float second)
	{
		yield return new WaitForSeconds(second);
		// The sorting layer is set before Play, so the burst draws on the "particle" layer.
		dieParticle.renderer.sortingLayerName = "particle";
		dieParticle.Play();
	}

	
	
	IEnumerator DestroyAfterSecond(float second)
	{
		yield return new WaitForSeconds(second);
		// Buffered RPCs for this view are removed before the object goes away.
		Network.RemoveRPCs(networkView.viewID);
		Destroy(this.gameObject);
	}

	public void SetAllBoxCollider2DStatus(bool active)
	{
		Collider2D[] colliders = GetComponentsInChildren<Collider2D>();
		foreach (Collider2D collider in colliders)
		{
			collider.enabled = active;
		}
	}

	
	private void OnTriggerEnter2D (Collider2D coll)
	{
		Debug.Log("Parrent trigger");
	}
	
	private void OnTriggerStay2D (Collider2D other) 
	{
		print("Stay parent enter ");
	}
	
	private void OnTriggerExit2D(Collider2D other) {
		print("Exit parent enter ");
	}
	
}
