/*
 * Drives a networked boss. On the server it picks a random player every 3.5 s after a 2 s delay,
 * faces that player, tweens toward them over 7 s and spawns object a at their position. Facing and
 * the attack animation reach every peer by RPC, and Die stops the cycle at its next tick.
 */
using UnityEngine;

[RequireComponent (typeof (NetworkView))]
public class BossChasing: MonoBehaviour{
	
	public GameObject Fart;
	public GameObject a;
	public Transform player;
	public GameObject[] players;
	public float playerDistance;
	public float movementSpeed = 1f;
	public bool isActive;
	public Animator anim;
	private EnemyHealth ms;
	/// <summary>
	/// Starts true, and each Flip toggles it along with the sign of the x scale. MoveToPlayer
	/// checks it so the boss does not flip twice toward the same side.
	/// </summary>
	private bool isFlip = true;
	public int rangeToChase = 35;
	
	
	void Awake(){
		if(Network.isServer){
			players = GameObject.FindGameObjectsWithTag("Player");
			isActive = true;
			InvokeRepeating("SelectPlayer",2,3.5f);
		}
		ms = gameObject.GetComponent<EnemyHealth>();
	}
	
	public void Die(){
		isActive = false;
	}
	
	void FindPlayer ()
	{
		players = GameObject.FindGameObjectsWithTag("Player");
	}
	
	void SelectPlayer(){
		if(isActive){
			FindPlayer();
			// The integer Random.Range excludes its upper bound, so with three players the index
			// is 0, 1 or 2.
			int index = Random.Range(0, players.Length);
			player = players[index].transform;
			MoveToPlayer();
		}
		else{
			CancelInvoke();
		}
	}
	
	void MoveToPlayer(){
		if(!ms.isDie){
			if (transform.position.x > player.transform.position.x && isFlip == true){
				this.networkView.RPC ("Flip1" , RPCMode.All);
			}
			if (transform.position.x < player.transform.position.x && isFlip == false){
				this.networkView.RPC ("Flip2" , RPCMode.All);
			}
			iTween.MoveTo(gameObject, player.position, 7f);
			this.networkView.RPC ("RPCAnimation" , RPCMode.All);
			Instantiate (a, player.position, Quaternion.identity);
		}
	}
	
	[RPC]
	void Flip1(){
		Flip();
		Fart.transform.localEulerAngles = new Vector3(0,0,180f);
	}
	
	[RPC]
	void Flip2(){
		Flip();
		Fart.transform.localEulerAngles = new Vector3(0,0,0);
	}
	
	void Update(){

	}
	
	void Flip(){
		isFlip = !isFlip;
		Vector3 scale = transform.localScale;
		scale.x *= -1;
		transform.localScale = scale;
	}
	
	[RPC]
	void RPCAnimation(){
		anim.SetTrigger("Attack");
	}
	
	
	
}
