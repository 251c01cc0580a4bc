/*
 * Runs a networked monster's health and death. Triggers subtract from the inherited mau value and
 * set flags for an electric or fire death. Once mau reaches zero, Update picks one of three
 * deaths, disables the colliders and removes the object after a delay. OnSerializeNetworkView
 * streams position and mau, and animation changes go to every peer by RPC.
 */
using UnityEngine;
using System.Collections;

public class Monster5move : Monstermove {

	private EnemyFindPlayer stop;
	/// <summary>
	/// Start overwrites this, so with several monsters it refers to the last one started.
	/// </summary>
	public static Monster5move Instance;

	public GameObject dieGasAnimation;
	private GameObject player;
	/* 1 so dieu kien de kiem tra*/
	private Animator animator;
	private bool isDieElectric;
	private bool isDieGas;
	public ParticleEmitter BloodEnemy1_1;
	public ParticleEmitter BloodEnemy1_2;
	public ParticleEmitter fireHurt;

	/* Luu tru tiếng của quái*/
	public AudioClip[] enemyDeadClip;
	public AudioClip[] enemyHurtClip;
	public AudioClip enemyDieByElectricClip;
	private bool isElectricShocked = false;
	/// <summary>
	/// Counts seconds since the last electric contact, and OffElectric ends the shock once it
	/// passes 0.5.
	/// </summary>
	private float thisTime = 0f;

	public float timeDisappear = 4;
	
	void Awake(){
		// Makes the network view sync this component through OnSerializeNetworkView.
		networkView.observed = this;
	}
	
	void Start () 
	{
		Instance = this;
		stop = gameObject.GetComponent<EnemyFindPlayer>();
		isDie = false;
		isDieGas = false;
		animator = gameObject.GetComponent <Animator>();
	}

	void Update () {
		// The isDie check makes each death branch run once, even though mau stays at or below
		// zero.
		if(!isDie && mau <= 0){	
			if (!isDieElectric && !isDieGas){
				int clipDie = UnityEngine.Random.Range(0, enemyDeadClip.Length);
				AudioSource.PlayClipAtPoint(enemyDeadClip[clipDie], transform.position);
				isDie = true;
				this.networkView.RPC("SetAnimation", RPCMode.All, "Die");
				SetAllCollider2DStatus(false);
				StartCoroutine(DestroyAfterSecond(timeDisappear));
			}
			else if (isDieElectric){
				AudioSource.PlayClipAtPoint(enemyDieByElectricClip, transform.position);
				isDie = true;
				this.networkView.RPC("SetAnimation", RPCMode.All, "DieElectric");
				SetAllCollider2DStatus(false);
				// Electric deaths stay 4 s longer than the others: 8 s with the default
				// timeDisappear of 4.
				StartCoroutine(DestroyAfterSecond(timeDisappear + 4));
			}
			else if (isDieGas){
				// A gas death hides the object by zero scale until it is removed after
				// timeDisappear; the effect is removed after 6 s.
				SetAllCollider2DStatus(false);
				isDieGas = false;
				// An unflipped monster spawns the effect as it is. Otherwise the effect is
				// mirrored with an x scale of -1, keeping the monster's y and z.
				if(transform.localScale.x == 1){
					GameObject dieGasAnimationPlay = (GameObject)Instantiate (dieGasAnimation, transform.position, Quaternion.Euler (0f, 0f, 0f));
					Destroy (dieGasAnimationPlay, 6);
					gameObject.transform.localScale = new Vector3(0,0,0);
				}
				else{
					GameObject dieGasAnimationPlay = (GameObject)Instantiate (dieGasAnimation, transform.position, Quaternion.Euler (0f, 0f, 0f));
					Vector3 scale = transform.localScale;
					scale.x = -1;
					dieGasAnimationPlay.transform.localScale = scale;
					Destroy (dieGasAnimationPlay, 6);
					gameObject.transform.localScale = new Vector3(0,0,0);
				}
				isDie = true;
				StartCoroutine(DestroyAfterSecond(timeDisappear));
			}
		}
		
		thisTime+= Time.deltaTime;
		// This runs every frame, so a shock ends about 0.5 s after the last electric contact.
		OffElectric();
	}
	
	void OffElectric(){
		if(thisTime > 0.5f && isElectricShocked){
			this.networkView.RPC("SetAnimationFalse", RPCMode.All, "isHurtElectric");
			isElectricShocked = false;
			stop.isActive = true;
		}
	}

	void OnTriggerStay2D(Collider2D coll) {
		
		if (coll.CompareTag("Electric") && !isDie){
			stop.isActive = false;
			// Each frame inside the electric trigger resets the timer, sets
			// EnemyFindPlayer.isActive to false and takes 10, so damage grows with contact time.
			thisTime = 0;
			isElectricShocked = true;
			this.networkView.RPC("SetAnimationTrue", RPCMode.All, "isHurtElectric");
			TakeDamage(10);
			if(mau <= 0 && !isDie){
				isDieElectric = true;
			}
		}
		if(coll.CompareTag("FireOfPlayer") && !isDie){
			TakeDamage (12);
			fireHurt.emit = true;
			Invoke ("TurnOffFire", 2);
			// A death flag is set only when this damage brings mau to zero. The death style
			// therefore follows the hit that finished the monster, and bullet kills leave both
			// flags unset.
			if(mau <= 0 && !isDie){
				isDieGas = true;
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D coll) {
		if(coll.CompareTag("Bullet") || coll.CompareTag("PistolBullet") || coll.CompareTag("SniperBullet") || coll.CompareTag("grenade"))
		{
			StartCoroutine(EmitterEmit(BloodEnemy1_1, 0.1f));
			StartCoroutine(EmitterEmit(BloodEnemy1_2, 0.1f));
			// Blood plays on every hit, but damage and hurt sounds happen only while mau is above
			// zero.
			if (mau > 0){
				int clipHurt = UnityEngine.Random.Range(0, enemyHurtClip.Length);
				AudioSource.PlayClipAtPoint (enemyHurtClip[clipHurt], transform.position);
				if (coll.CompareTag("PistolBullet")){
					TakeDamage(70);
				}
				if (coll.CompareTag("SniperBullet")){
					TakeDamage(350);
				}
				if (coll.CompareTag("Bullet")){
					TakeDamage(50);
				}
				if (coll.CompareTag("grenade")){
					TakeDamage(125);
				}
			}
		}
	}
	
	void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info) {
		if(stream.isWriting) 
		{
			// The writer sends position, then mau, and the reader reads them in the same order.
			// Changing the order on one side breaks the other.
			int IntValue = mau;
			Vector3 v = transform.position;
			stream.Serialize(ref v);
			stream.Serialize(ref IntValue);
		}
		else
		{
			Vector3 v = Vector3.zero;
			stream.Serialize(ref v);
			
			int IntVal = 0;
			stream.Serialize(ref IntVal);
			
			mau = IntVal;
			transform.position = v;
		}
	}

	[RPC]
	void SetAnimation(string ani) {
		animator.SetTrigger(ani);
	}
	
	[RPC]
	void TakeDamage(int amount){
		mau = mau - amount;
	}
	
	IEnumerator DestroyAfterSecond(float second) {
		yield return new WaitForSeconds(second);
		// Removes the buffered RPCs for this view before destroying the object.
		Network.RemoveRPCs(networkView.viewID);
    	Destroy(gameObject);
	}
	
		IEnumerator EmitterEmit(ParticleEmitter pe, float second){
		pe.emit = true;
		yield return new WaitForSeconds(second);
		pe.emit = false;
	}
	
	public void SetAllCollider2DStatus(bool active) {
		foreach(Collider2D collider in GetComponentsInChildren<Collider2D>())
			collider.enabled = active;
	}
	
	[RPC]
	void SetAnimationTrue(string ani){
		animator.SetBool (ani, true);
	}
	
	[RPC]
	void SetAnimationFalse(string ani){
		animator.SetBool (ani, false);
	}
	
	void ExitTriggerni(string isHurtElectric){
		SetAnimationFalse (isHurtElectric);
	}
	void TurnOffFire(){
		fireHurt.emit = false;
	}
}
