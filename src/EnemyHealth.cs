/*
 * Keeps an enemy's health (mau, with isDie, inherited from Monstermove) in sync over the network
 * and runs its death. Hits arrive through triggers. Listed projectile tags deal fixed damage once
 * on entry, while friendly monsters, electricity and player fire deal damage on every physics step
 * they keep overlapping. Update detects health at or below zero once, then grants quest progress
 * and experience, may spawn a drop, plays a sound and the Die animation on all peers, disables
 * colliders and destroys the object after timeDisappear seconds. A boss also shows a scaled,
 * coloured health bar.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(NetworkView))]
public class EnemyHealth : Monstermove {
	private bool isHurtTriggerStay=false;
	public bool isSendEx=false;
	public float timeDisappear = 4;
	public float percent = 0.0001f;
	public int ExOfEnemy = 1;                      
	public GameObject item;
	public bool isDropItem=false;
	public GameObject itemDrop;
	private ParticleSystem dieParticle;
	private GameObject player;
	//Hieu ung chet
	public Animator animator;
	public ParticleEmitter BloodEnemy1_1;
	public ParticleEmitter BloodEnemy1_2;
	public AudioClip[] enemyDeadClip;		//Sound enemy dead
	public AudioClip[] enemyHurtClip;		//Sound enemy hurt
	
	bool isDieElectric = false; // dùng electric để giết
	
	bool isDieGas = false; // dùng xăng để giết
	public GameObject dieGasAnimation;
	
	public AudioClip enemyDieByElectricClip;
	
	bool isElectricShocked = false;
	
	EnemyFindPlayer stop;
	
	public SpriteRenderer healthBar;
	
	Vector3 healthScale;
	
	float x;
	
	public bool isBoss;
	
	public void Awake()
	{		
		// Makes this script the NetworkView's observed component, so OnSerializeNetworkView below
		// carries position and health.
		networkView.observed = this;
	}

	public void Start ()
	{
		isDie=false;
		isSendEx = false;
		stop = gameObject.GetComponent<EnemyFindPlayer>();
		dieParticle=gameObject.GetComponentInChildren<ParticleSystem>();
		
		if(isBoss)
		{
			// The bar keeps its authored y and z scale in healthScale, but its full width is fixed
			// at 0.88.
			healthScale = healthBar.transform.localScale;
			healthScale.x = 0.88f;
			
			UpdateHealthBar();
		}
		
	}
	
	public void UpdateHealthBar()
	{
		if(isBoss)
		{
			// percent turns mau into a fill fraction. With 0.0001, a boss at 5000 health gets 0.5,
			// so the bar is 0.44 wide and its colour sits halfway between green and red.
			healthBar.material.color = Color.Lerp(Color.green, Color.red, 1 - mau * percent);
			healthBar.transform.localScale = new Vector3(healthScale.x * mau * percent, 2.0f, 1);
		}
	}

	/// <summary>
	/// Matches the object's name with or without the "(Clone)" suffix Unity adds to instantiated
	/// copies, and advances two quest keys per enemy type. monster06 counts toward the monster05
	/// keys, and SS_soldier_v2 toward the SS_soldier_v1 keys. Every kill then also advances
	/// KillEnemy and grants ExOfEnemy experience.
	/// </summary>
	void SendExToPlayer() {
						Debug.Log (transform.tag + "ten la " + transform.name);
						if (transform.name.Equals ("enemy1(Clone)") || transform.name.Equals ("enemy1")) {
								Achieve.Instance.ProcessQuest ("enemy1", 1);
								Achieve.Instance.ProcessQuest ("1enemy1", 1);
						}
						if (transform.name.Equals ("Monster_02(Clone)") || transform.name.Equals ("Monster_02")) {
								Achieve.Instance.ProcessQuest ("Monster_02", 1);
								Achieve.Instance.ProcessQuest ("1Monster_02", 1);
						}
						if (transform.name.Equals ("Monster_03(Clone)") || transform.name.Equals ("Monster_03")) {
								Achieve.Instance.ProcessQuest ("Monster_03", 1);
								Achieve.Instance.ProcessQuest ("1Monster_03", 1);
						}
						if (transform.name.Equals ("Enemy4(Clone)") || transform.name.Equals ("Enemy4")) {
								Achieve.Instance.ProcessQuest ("Enemy4", 1);
								Achieve.Instance.ProcessQuest ("1Enemy4", 1);
						}
						if (transform.name.Equals ("monster05(Clone)") || transform.name.Equals ("monster05") ||
								transform.name.Equals ("monster06(Clone)") || transform.name.Equals ("monster06")) {
								Achieve.Instance.ProcessQuest ("monster05", 1);
								Achieve.Instance.ProcessQuest ("1monster05", 1);
						}
						if (transform.name.Equals ("SS_soldier_v1(Clone)") || transform.name.Equals ("SS_soldier_v1") ||
								transform.name.Equals ("SS_soldier_v2(Clone)") || transform.name.Equals ("SS_soldier_v2")) {
								Achieve.Instance.ProcessQuest ("SS_soldier_v1", 1);
								Achieve.Instance.ProcessQuest ("1SS_soldier_v1", 1);
						}
						if (transform.name.Equals ("Tank_GO(Clone)") || transform.name.Equals ("Tank_GO")) {
								Achieve.Instance.ProcessQuest ("Tank_GO", 1);
								Achieve.Instance.ProcessQuest ("1Tank_GO", 1);
						}
						if (transform.name.Equals ("Car1(Clone)") || transform.name.Equals ("Car1")) {
								Achieve.Instance.ProcessQuest ("Car1", 1);
								Achieve.Instance.ProcessQuest ("1Car1", 1);
						}
						if (transform.name.Equals ("Enemy7(Clone)") || transform.name.Equals ("Enemy7")) {
								Achieve.Instance.ProcessQuest ("Enemy7", 1);
								Achieve.Instance.ProcessQuest ("1Enemy7", 1);
						}
						if (transform.name.Equals ("Boss_01(Clone)") || transform.name.Equals ("Boss_01")) {
								Achieve.Instance.ProcessQuest ("Boss_01", 1);
								Achieve.Instance.ProcessQuest ("1Boss_01", 1);
						}
			
						if (transform.name.Equals ("Boss_03(Clone)") || transform.name.Equals ("Boss_03")) {
								Achieve.Instance.ProcessQuest ("Boss_03", 1);
								Achieve.Instance.ProcessQuest ("1Boss_03", 1);
						}
			
						if (transform.name.Equals ("MyBoss(Clone)") || transform.name.Equals ("MyBoss")) {
								Achieve.Instance.ProcessQuest ("MyBoss", 1);
								Achieve.Instance.ProcessQuest ("1MyBoss", 1);
						}
						Achieve.Instance.ProcessQuest ("KillEnemy", 1);
						GetEx.Instance.PlayerGetEx (ExOfEnemy);
				}

	void OnTriggerStay2D(Collider2D coll)
	{
		if(coll.CompareTag("MonsterFriendly"))
		{
			// Damage of 10 lands on every physics step of contact. The sound, animation and blood
			// run at most once per half second, because Hurt keeps isHurtTriggerStay set for that
			// long.
			if(isHurtTriggerStay == false)
			{
				StartCoroutine(Hurt());
			}
			
			TakeDamage(10);
		}
		
		// Electric and FireOfPlayer are exclusive branches. Each one records whether its damage is
		// what brought health to zero or below.
		if (coll.CompareTag ("Electric") && !isDie)
		{
			// An enemy without a chase, such as a boss, has nothing to pause.
			if (stop != null)
				stop.isActive = false;
			isElectricShocked = true;
		
			TakeDamage(10);
			if(mau <= 0 && !isDie)
				isDieElectric = true;
		}
		else if(coll.CompareTag("FireOfPlayer") && !isDie)
		{
			TakeDamage(12);
			// Every physics step spent in the fire queues another TurnOffFire call two seconds
			// later.
			Invoke("TurnOffFire", 2);
		if(mau <= 0 && !isDie)	
			isDieGas = true;
		}
	}

	public void Update()
	{
		// isDie is set first, so the death block runs once even though mau stays at or below zero
		// in later frames.
		if (!isDie && mau <= 0) {
						isDie = true;
						if (Application.loadedLevelName == "MonsterControl") {
								GetFriendly.Instance.IncreaseEnergy (5);
						}
						if (!isSendEx) {
								if (Util.SetPercent (10) && Application.loadedLevelName != "MonsterControl") {
										// Network.Instantiate spawns the drop on all connected
										// peers. The MonsterControl level gets no drop and instead
										// grants 5 energy.
										Network.Instantiate (item, transform.position, Quaternion.identity, 0);	
								}
								isSendEx = true;
								SendExToPlayer ();

						}

						// random dead sound
						int i = Random.Range (0, enemyDeadClip.Length);
						// Random.Range with int bounds excludes the upper bound, so i covers every
						// clip index. The array needs at least one clip.
						AudioSource.PlayClipAtPoint (enemyDeadClip [i], transform.position);
				

						// SetAnimation runs on every peer and also sets mau to 0 there.
						networkView.RPC ("SetAnimation", RPCMode.All, "Die");
						SetAllCollider2DStatus (false);
						// DestroyAfterSecond clears this view's buffered RPCs before destroying
						// the object.
						StartCoroutine (DestroyAfterSecond (timeDisappear));
				}
	}
	
	IEnumerator Hurt()
	{
		isHurtTriggerStay = true;
		
		int i = Random.Range(0, enemyHurtClip.Length);
		AudioSource.PlayClipAtPoint(enemyHurtClip[i], transform.position, 0.5f);
		
		// Sent to all peers, so each plays the Hurt trigger, while the sound and blood are local
		// to this instance.
		networkView.RPC ("SetAnimation", RPCMode.All, "Hurt");
		StartCoroutine(EmitterEmit(BloodEnemy1_1, 0.1f));
		StartCoroutine(EmitterEmit(BloodEnemy1_2, 0.1f));
		yield return new WaitForSeconds(0.5f);
		isHurtTriggerStay = false;
	}
	
	public void OnTriggerEnter2D (Collider2D coll)
	{
		// Blood emits for every listed tag. The hurt sound and animation play only while health is
		// still above zero.
		if(coll.CompareTag("Bullet")
			|| coll.CompareTag("PistolBullet")
			|| coll.CompareTag("SniperBullet")
			|| coll.CompareTag("grenade")
			|| coll.CompareTag("knife")
			|| coll.CompareTag("xBullet")
			|| coll.CompareTag("xPistolBullet")
			|| coll.CompareTag("xSniperBullet"))
		{
			StartCoroutine(EmitterEmit(BloodEnemy1_1, 0.1f));
			StartCoroutine(EmitterEmit(BloodEnemy1_2, 0.1f));
			
			if(mau>0){
			// random hurt sound
			int i = Random.Range(0, enemyHurtClip.Length);
			AudioSource.PlayClipAtPoint(enemyHurtClip[i], transform.position, 0.5f);
			
			networkView.RPC ("SetAnimation", RPCMode.All, "Hurt");}
			
			if(mau > 0)
			{
				// A collider has one tag, so at most one damage branch applies. For example, an
				// enemy with 1000 health dies to one grenade or to 20 Bullet hits.
				if(coll.CompareTag("PistolBullet"))
					TakeDamage(180);
				else if(coll.CompareTag("SniperBullet"))
					TakeDamage(350);
				else if(coll.CompareTag("Bullet"))
					TakeDamage(50);
				if(coll.CompareTag("grenade"))
					TakeDamage(1000);
				if(coll.CompareTag("knife"))
					TakeDamage(300);
				else if(coll.CompareTag("xSniperBullet"))
					TakeDamage(280);
				else if(coll.CompareTag("xBullet"))
					TakeDamage(80);
				 else if(coll.CompareTag("xPistolBullet"))
					TakeDamage(220);
			}
			// Grenades, knives and both sniper rounds are left in place. Every other projectile is
			// removed on hit.
			if(!coll.CompareTag("grenade") && !coll.CompareTag("knife") && !coll.CompareTag("SniperBullet")&&!coll.CompareTag("xSniperBullet"))
				Spawner.Destroy(coll.gameObject);
			
		}
	}
	
	public void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		// Nothing is synced once isDie is set, so peers keep their last values while the Die
		// animation and delayed destroy play out.
		if(!isDie)
		{
			// Writer and reader must serialize position and then health in the same order. The
			// reader overwrites its own health and position with the owner's values.
			if (stream.isWriting) {
				
				int mau1 = mau;
				
				Vector3 myPosition = transform.position;
				
				stream.Serialize (ref myPosition);
				stream.Serialize (ref mau1);

			} else {
				
				Vector3 myPosition = Vector3.zero;
				int mauPlayer = 0;
				
				stream.Serialize (ref myPosition);
				stream.Serialize (ref mauPlayer);
				mau = mauPlayer;
				
				transform.position = myPosition;

			}
		}
	}
	
	[RPC]
	public void SetAnimation (string ani)
	{
		// Without an animator, both the trigger and the health reset are skipped.
		if(animator!=null)
		{
			animator.SetTrigger(ani);
			if(ani == "Die")
			{
				mau=0;
			}
		}
	}
	
	[RPC]
	public void TakeDamage(int amount)
	{
		// The bar is refreshed after subtracting, so it shows health as it is after this hit.
		mau -= amount;
		UpdateHealthBar();
	}
	
	public IEnumerator DestroyAfterSecond(float second)
	{
		yield return new WaitForSeconds(second);
		Network.RemoveRPCs(networkView.viewID);
		Destroy(this.gameObject);
	}
	
	public IEnumerator EmitterEmit(ParticleEmitter pe, float second)
	{
		// Emission stays on for the given seconds. The hit handlers use 0.1 s bursts.
		pe.emit = true;	
		yield return new WaitForSeconds(second);
		pe.emit = false;
	}
	
	public void SetAllCollider2DStatus(bool active)
	{
		// Includes colliders on this object and all its children, so a dying enemy stops receiving
		// every trigger callback.
		Collider2D[] colliders = GetComponentsInChildren<Collider2D>();
		foreach (Collider2D collider in colliders)
		{
			collider.enabled = active;
		}
	}
}
