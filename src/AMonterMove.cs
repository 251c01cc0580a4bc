/*
 * Lowers the inherited mau on trigger hits and, once it is zero or below, picks one of three
 * deaths in Update: plain, electric or gas. Lethal electric or fire contact sets a death flag, and
 * bullet or grenade kills fall through to the plain death. Each death disables the colliders, sets
 * isDie so the branch runs once, and starts a coroutine that clears this view's buffered RPCs and
 * destroys the object. Electric contact also pauses EnemyFindPlayer until 0.5 s pass without
 * contact. While alive, position and mau are sent or received over the network view.
 */
using UnityEngine;
using System.Collections;

public class AMonterMove : Monstermove {
	public int ExOfEnemy = 1;
	private bool isSendEx;
	private EnemyFindPlayer stop;
	/// <summary>
	/// Set in Start, so each new enemy overwrites it and it refers to the last one started.
	/// </summary>
	public static AMonterMove Instance;
	private ParticleSystem dieParticle;
	public GameObject dieGasAnimation;
	private GameObject player;
	private Animator animator;
	private bool isDieElectric;
	private bool isDieGas;
	public ParticleEmitter BloodEnemy1_1;
	public ParticleEmitter BloodEnemy1_2;
	public ParticleEmitter fireHurt;
	public AudioClip[] enemyDeadClip;
	public AudioClip[] enemyHurtClip;
	public AudioClip enemyDieByElectricClip;
	private bool isElectricShocked;
	private float thisTime;
	/// <summary>
	/// Seconds before removal; the electric death adds 4 more, so 8 s by default.
	/// </summary>
	public float timeDisappear = 4;
	void Start () {
		Instance = this;
		stop = gameObject.GetComponent<EnemyFindPlayer>();
		isDie = false;
		isDieGas = false;
		isSendEx = false;
		animator = gameObject.GetComponent<Animator>();
		dieParticle = gameObject.GetComponentInChildren<ParticleSystem>();
	}
	void SendExToPlayer(){
		isSendEx = true;
	}
	void Update () {
		// isDie is not reset in the shown code, so this block runs at most once, on the first
		// frame mau is at or below zero.
		if(!isDie && mau <= 0){
			if(!isSendEx){
				SendExToPlayer();
			}
			// Electric is tested before gas, so if both flags are set the electric death wins.
			if(!isDieElectric && !isDieGas){
				AudioSource.PlayClipAtPoint(enemyDeadClip[0], transform.position);
				isDie = true;
				SetAnimation("Die");
				SetAllCollider2DStatus(false);
				StartCoroutine(DestroyAfterSecond(timeDisappear));
			}
			else if(isDieElectric){
				AudioSource.PlayClipAtPoint(enemyDieByElectricClip, transform.position);
				isDie = true;
				SetAnimation("DieElectric");
				SetAllCollider2DStatus(false);
				StartCoroutine(DestroyAfterSecond(timeDisappear + 4));
			}
			else if(isDieGas ){
				SetAllCollider2DStatus(false);
				// Clearing the flag is not what stops re-entry; isDie, set below, does that.
				isDieGas = false;
				// A scale x other than 1 mirrors the gas effect. Scaling the enemy to zero hides
				// it until it is removed, like a plain death, after timeDisappear.
				if(this.transform.localScale.x == 1){
					GameObject ga = Instantiate(dieGasAnimation, transform.position, Quaternion.Euler(0,0,0)) as GameObject;
					Destroy (ga, 6f);
					gameObject.transform.localScale = new Vector3 (0, 0, 0);
				} else {
					GameObject ga = Instantiate(dieGasAnimation, transform.position, Quaternion.Euler(0,0,0)) as GameObject;
					Vector3 scale = transform.localScale;
					scale.x = -1;
					ga.transform.localScale = scale;
					Destroy (ga, 6f);
					gameObject.transform.localScale = new Vector3 (0, 0, 0);
				}
				isDie =true;
				StartCoroutine(DestroyAfterSecond(timeDisappear));

			}
		}
		
		// OnTriggerStay2D zeroes this every step of electric contact, so it measures time since
		// the last contact.
		thisTime += Time.deltaTime;

		OffElectric();
	}
	void OffElectric(){
		// Example: contact ends at 3.0 s; the first frame past 3.5 s clears the hurt bool and
		// re-enables EnemyFindPlayer.
		if(thisTime > 0.5f && isElectricShocked){
			animator.SetBool("isHurtElectric",false);
			isElectricShocked = false;
			stop.isActive = true;
		}
	}
	void OnTriggerStay2D(Collider2D coll){
		if(coll.CompareTag("Electric") && !isDie){
			stop.isActive = false;
			thisTime = 0f;
			isElectricShocked = true;
			animator.SetBool("isHurtElectric",true);
			// This runs on every physics step of overlap, so 10 damage is dealt repeatedly, not
			// once per touch.
			TakeDamage(10);
			if(mau <= 0 && !isDie){
				isDieElectric = true;				
			}
		}
		else if(coll.CompareTag("FireOfPlayer") && !isDie){
			TakeDamage(12);
			fireHurt.emit = true;
			// Each step of fire contact schedules another TurnOffFire, so the effect stops 2 s
			// after the last one.
			Invoke("TurnOffFire",2f);
			if(mau <= 0 && !isDie){
				isDieGas = true;					
			}
		}
	}
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.CompareTag("Bullet")||coll.CompareTag("PistolBullet")||coll.CompareTag("SniperBullet")||coll.CompareTag("grenade")){
			AudioSource.PlayClipAtPoint(enemyHurtClip[0],this.transform.position,0.1f);
			StartCoroutine(EmitterEmit(BloodEnemy1_1,0.1f));
			StartCoroutine(EmitterEmit(BloodEnemy1_2,0.1f));
			// Blood and sound play on every hit, but damage is applied only while mau is above
			// zero.
			if(mau > 0){
				animator.SetBool("isWalkAttack",false);
				SetAnimation("Hurt");
				AudioSource.PlayClipAtPoint(enemyHurtClip[0],this.transform.position,0.1f);
				if(coll.CompareTag("PistolBullet")){
                    TakeDamage(80);
				}
				else if(coll.CompareTag("SniperBullet")){
                    TakeDamage(900);
				}
				else if(coll.CompareTag("Bullet")){
                    TakeDamage(50);
				}
				if(coll.CompareTag("grenade")){
                    TakeDamage(1000);
				}
			}
		}
	}
	void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info) {
		if(!isDie && mau > 0){
			// Writer and reader must serialize position then mau in the same order, or the values
			// are swapped.
			if (stream.isWriting) {
				int originalMau = mau;
				Vector3 originalPosition = transform.position;
				stream.Serialize (ref originalPosition);
				stream.Serialize (ref originalMau);
			} else {
				Vector3 syncPosition = Vector3.zero;
				int syncMau = 0;
				stream.Serialize (ref syncPosition);
				stream.Serialize (ref syncMau);
				// The receiver takes the sender's mau and position, replacing its own values.
				mau = syncMau;
				transform.position = syncPosition;
			}
		}
	}
	[RPC]
	private void SetAnimation(string ani){
		animator.SetTrigger(ani);
		// The "Die" trigger also forces mau to exactly zero.
		if(ani == "Die"){
			mau = 0;
		}
	}
	[RPC]
	private void TakeDamage(int amount){
		mau = mau - amount;
	}
	IEnumerator DieParticles(float second){
		yield return new WaitForSeconds(second);
		dieParticle.renderer.sortingLayerName = "particle";
		dieParticle.Play();
	}
	IEnumerator DestroyAfterSecond(float second){
		yield return new WaitForSeconds(second);
		// Clears buffered RPCs for this view so peers that join later do not replay them on a
		// destroyed object.
		Network.RemoveRPCs(networkView.viewID);
		Destroy (gameObject);
	}
	IEnumerator EmitterEmit(ParticleEmitter pe,float second){
		// Turns the emitter on for the given seconds; blood hits use 0.1 s.
		pe.emit = true;
		yield return new WaitForSeconds(second);
		pe.emit = false;
	}
	public void SetAllCollider2DStatus(bool active){
		// Disables colliders on this object and its active children, so a dead enemy no longer
		// triggers hits.
		var cs = GetComponentsInChildren<Collider2D>();
		foreach(var c in cs){
			c.enabled = active;
		}
	}
	[RPC]
	private void SetAnimationTrue(string ani){
		animator.SetBool(ani,true);
	}
	[RPC]
	private void SetAnimationFalse(string ani){
		animator.SetBool(ani,false);
	}
	void ExitTriggerni(string isHurtElectric) {
		SetAnimationFalse (isHurtElectric);
	}
	void TurnOffFire(){
		fireHurt.emit = false;
	}
}
