/*
 * Drives a networked boss that tracks the nearest "Player"-tagged object each frame. It moves
 * toward that player horizontally or vertically, and chooses a melee attack, a fire attack or a
 * timed grenade throw by distance. The server picks the attack and broadcasts it by RPC. On each
 * peer a coroutine keeps isAttack true for the attack's length, which blocks chasing and new
 * attacks. Flip mirrors the sprite and the fire emitter together.
 */
using UnityEngine;
using System.Collections;

public class BossFollow : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Start, so with several bosses it refers to the one that started last.
	/// </summary>
	public static BossFollow Instance;
	
	public ParticleEmitter Fire;
	public GameObject damageCollider;
	public GameObject grenade;
	public Transform player;
	public GameObject[] players;
	public float playerDistance;
	
	private EnemyHealth ms;
	
	private float timeCount;
	private bool isAttack = false;
	private Animator animator;
	
	private bool isFlip = true;
	
	// Use this for initialization
	void Start () {
		Instance = this;
		
		animator = gameObject.GetComponent<Animator>();
		
		ms = gameObject.GetComponent<EnemyHealth>();
		
		players = GameObject.FindGameObjectsWithTag("Player");
	}
	
	/// <summary>
	/// Linear scan that returns the closest object and reports its distance through khoangcach;
	/// because of &gt;= a tie goes to the later element. The array needs at least one item, which
	/// Update ensures by checking Length first.
	/// </summary>
	public GameObject NearestPlayer (GameObject[] mangPlayers , out float khoangcach)
	{
		GameObject minPlayer = mangPlayers[0];
		khoangcach = Vector3.Distance(mangPlayers[0].transform.position,transform.position);
		for (int i=1;i<mangPlayers.Length;i++)
		{
			if (khoangcach >= Vector3.Distance(mangPlayers[i].transform.position,transform.position))
			{
				khoangcach = Vector3.Distance(mangPlayers[i].transform.position,transform.position);
				minPlayer = mangPlayers[i];
			}
		}
		return minPlayer;
	}
	
	void Update () {
		//grenade attack
		timeCount += Time.deltaTime;
		// Once more than 15 seconds pass with no attack running, the server clears the other
		// attack flags and starts a grenade; Grenade sets timeCount back to 0 on each peer.
		if (timeCount > 15f && !isAttack)
		{
			if (Network.isServer)
			{
				networkView.RPC("SetBoolAnimation",RPCMode.All,"Attack",false);
				networkView.RPC("SetBoolAnimation",RPCMode.All,"AttackFire",false);
				networkView.RPC("GrenadeRPC",RPCMode.All);
			}
		}
		
		players = GameObject.FindGameObjectsWithTag("Player");
		
		if (players.Length>0)
		{
			player = NearestPlayer(players,out playerDistance).transform;
		}
		
		if(player != null)
		{
			// Horizontal chase only between 4 and 30 units; within 4 units the fire or melee
			// attacks take over instead.
			if (playerDistance > 4f && playerDistance <= 30f && !isAttack)
			{
				ChasePlayer();
			}
			// Vertical chase when the height gap exceeds 0.3 within 15 units; otherwise the boss
			// may breathe fire at more than 1.5 and up to 4 units.
			if(transform.position.y < player.transform.position.y - 0.3f && !isAttack && playerDistance <= 15f || transform.position.y > player.transform.position.y + 0.3f && !isAttack && playerDistance <= 15f )
			{
				yChasePlayer();
			}
			else
			{
				if(playerDistance > 1.5 && playerDistance <= 4f && !isAttack && Network.isServer)
				{
					networkView.RPC("AttackFireRPC",RPCMode.All);
				}
			}
			
			if (playerDistance <= 1.5 && !isAttack && Network.isServer)
			{
				networkView.RPC("AttackRPC",RPCMode.All);
			}		
		}
		
	}
	
	[RPC]
	void AttackRPC ()
	{
		StartCoroutine("Attack");
	}
	/// <summary>
	/// Holds isAttack for 2 seconds, which stops chasing and further attacks for that time.
	/// </summary>
	IEnumerator Attack (){
		isAttack = true;
		networkView.RPC("SetBoolAnimation",RPCMode.All,"Attack",true);
		
		yield return new WaitForSeconds(2f);
		networkView.RPC("SetBoolAnimation",RPCMode.All,"Attack",false);
		isAttack = false;
	}
	
	/// <summary>
	/// isFlip records the current facing; turning the fire emitter 180 degrees about y keeps it
	/// pointing the same way as the mirrored scale.
	/// </summary>
	void Flip ()
    {
        isFlip = !isFlip;
		Fire.transform.Rotate(0, 180, 0);
        Vector3 localScale = transform.localScale;
        localScale.x *= -1;
        transform.localScale = localScale;
    }
	
	[RPC]
	void GrenadeRPC ()
	{
		StartCoroutine("Grenade");
	}
	IEnumerator Grenade ()
	{
		timeCount = 0;
		isAttack = true;
		GameObject newGrenade = Spawner.Spawn(grenade,transform.position,Quaternion.identity);
		// Copying the boss's scale gives the grenade the same facing sign on x.
		newGrenade.transform.localScale = transform.localScale;
		networkView.RPC("SetBoolAnimation",RPCMode.All,"Grenade",true);
		
		yield return new WaitForSeconds(0.92f);
		networkView.RPC("SetBoolAnimation",RPCMode.All,"Grenade",false);
		isAttack = false;
	}
	
	[RPC]
	void AttackFireRPC ()
	{
		StartCoroutine("AttackFire");
	}
	IEnumerator AttackFire ()
	{
		isAttack = true;
		Fire.renderer.sortingLayerName = "particle";
		networkView.RPC("SetBoolAnimation",RPCMode.All,"AttackFire",true);
		
		yield return new WaitForSeconds(2f);
		networkView.RPC("SetBoolAnimation",RPCMode.All,"AttackFire",false);
		isAttack = false;
	}
	
	public void ChasePlayer ()
	{
		if (!ms.isDie && !isAttack)
		{
			if (transform.position.x < player.transform.position.x && isFlip)
			{
				Flip();
			}
			if (transform.position.x > player.transform.position.x && !isFlip)
			{
				Flip();
			}
			Vector3 p = player.position;
			// The lerp fraction is 1.5·dt/distance, so the boss covers about 1.5 units per second
			// at any range: at 10 units and dt 0.02, t is 0.003 and the step is 0.03.
			transform.position = Vector3.Lerp (transform.position, p, 1.5f * Time.deltaTime / playerDistance);
		}
	}
	
	public void yChasePlayer()
	{
		if (!ms.isDie)
		{
			if (transform.position.x < player.transform.position.x && isFlip)
			{
				Flip();
			}
			if (transform.position.x > player.transform.position.x && !isFlip)
			{
				Flip();
			}
			Vector3 p = new Vector3 (0, 0, 0);
			p.y = player.position.y;
			p.x = transform.position.x;
			// Same speed rule on y only; the divisor is the height gap, which the caller only
			// allows when it is over 0.3.
			transform.position = Vector3.Lerp (transform.position, p, 1.5f * Time.deltaTime / Mathf.Abs(player.position.y - transform.position.y));
		}
	}
	
	[RPC]
	void SetAnimation(string ani)
	{
		if(animator != null){
			animator.SetTrigger(ani);
		}
	}
	
	[RPC]
	void SetBoolAnimation(string ani,bool sta)
	{
		if(animator != null){
			animator.SetBool(ani, sta);
		}
	}
}
