/*
 * Handles a networked monster's damage, death and kill reward. Trigger callbacks subtract from the
 * inherited mau through TakeDamage. Update notices when mau reaches zero and reports the kill to
 * the quest and experience systems once. It then picks a death style from the lethal damage source
 * (electric, fire gas or normal) and schedules destruction. An electric touch also pauses
 * EnemyFindPlayer until 0.5 seconds pass without contact, and position and mau are synced through
 * OnSerializeNetworkView.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterMoveRange : Monstermove {
	
	/// <summary>
	/// Overwritten by each Start, so it holds the most recently started monster.
	/// </summary>
	public static MonsterMoveRange Instance;
	
	public int ExOfEnemy = 1;
	
	private EnemyFindPlayer stop;
	
	/// <summary>
	/// Set once the kill has been reported so the rewards are not granted twice.
	/// </summary>
	private bool isSendEx;
	
	public GameObject dieGasAnimation;
	
	public float timeDisappear = 4f;
	
	private GameObject player;
	
	private Animator animator;
	
	/// <summary>
	/// Set when the lethal damage came from an Electric or FireOfPlayer trigger; Update reads these
	/// to choose the death branch.
	/// </summary>
	private bool isDieElectric = false;
	private bool isDieGas = false;
	
	public ParticleEmitter BloodEnemy1_1;
	public ParticleEmitter BloodEnemy1_2;
	public ParticleEmitter fireHurt;
	
	public AudioClip[] enemyDeadClip;
	public AudioClip[] enemyHurtClip;
	
	public bool isElectricShocked = false;
	/// <summary>
	/// Seconds since the last Electric contact; OnTriggerStay2D resets it on every step of contact.
	/// </summary>
	private float thisTime = 0f;
	
	void Awake(){
		// Makes this script the observed component so OnSerializeNetworkView is called to sync it.
		networkView.observed = this;
	}
	
	// Use this for initialization
	void Start () {
		
		Instance = this;
		
		stop = gameObject.GetComponent<EnemyFindPlayer> ();
		
		isDie = false;
		isDieGas = false;
		animator = gameObject.GetComponent<Animator>();
	}
	
	// SendNumberOfEnemies
	void SendExToPlayer(){
		Debug.Log(transform.tag + "ten la " + transform.name);
		
		// Unity appends "(Clone)" to instantiated names, so each kind is matched with and without
		// it and credited to two quest keys.
		if(transform.name.Equals ("enemy1(Clone)") || transform.name.Equals ("enemy1"))
		{
			Achieve.Instance.ProcessQuest("enemy1",1);
			Achieve.Instance.ProcessQuest("1enemy1",1);
		}
		if(transform.name.Equals ("Monster_02(Clone)") || transform.name.Equals ("Monster_02"))
		{
			Achieve.Instance.ProcessQuest("Monster_02",1);
			Achieve.Instance.ProcessQuest("1Monster_02",1);
		}
		if(transform.name.Equals ("Monster_03(Clone)") || transform.name.Equals ("Monster_03"))
		{
			Achieve.Instance.ProcessQuest("Monster_03",1);
			Achieve.Instance.ProcessQuest("1Monster_03",1);
		}
		if(transform.name.Equals ("Enemy4(Clone)") || transform.name.Equals ("Enemy4"))
		{
			Achieve.Instance.ProcessQuest("Enemy4",1);
			Achieve.Instance.ProcessQuest("1Enemy4",1);
		}
		
		// monster06 is credited under the monster05 quests, just as SS_soldier_v2 counts toward
		// SS_soldier_v1 below.
		if(transform.name.Equals ("monster05(Clone)") || transform.name.Equals ("monster05")
		  || transform.name.Equals ("monster06(Clone)") || transform.name.Equals ("monster06"))
		{
			Achieve.Instance.ProcessQuest("monster05",1);
			Achieve.Instance.ProcessQuest("1monster05",1);
		}
		
		if(transform.name.Equals ("SS_soldier_v1(Clone)") || transform.name.Equals ("SS_soldier_v1")
		  || transform.name.Equals ("SS_soldier_v2(Clone)") || transform.name.Equals ("SS_soldier_v2"))
		{
			Achieve.Instance.ProcessQuest("SS_soldier_v1",1);
			Achieve.Instance.ProcessQuest("1SS_soldier_v1",1);
		}
		
		if(transform.name.Equals ("Tank_GO(Clone)") || transform.name.Equals ("Tank_GO"))
		{
			Achieve.Instance.ProcessQuest("Tank_GO",1);
			Achieve.Instance.ProcessQuest("1Tank_GO",1);
		}
		
		if(transform.name.Equals ("Car1(Clone)") || transform.name.Equals ("Car1"))
		{
			Achieve.Instance.ProcessQuest("Car1",1);
			Achieve.Instance.ProcessQuest("1Car1",1);
		}
		
		if(transform.name.Equals ("Enemy7(Clone)") || transform.name.Equals ("Enemy7"))
		{
			Achieve.Instance.ProcessQuest("Enemy7",1);
			Achieve.Instance.ProcessQuest("1Enemy7",1);
		}
		
		if(transform.name.Equals ("Boss_01(Clone)") || transform.name.Equals ("Boss_01"))
		{
			Achieve.Instance.ProcessQuest("Boss_01",1);
			Achieve.Instance.ProcessQuest("1Boss_01",1);
		}
		
		if(transform.name.Equals ("Boss_03(Clone)") || transform.name.Equals ("Boss_03"))
		{
			Achieve.Instance.ProcessQuest("Boss_03",1);
			Achieve.Instance.ProcessQuest("1Boss_03",1);
		}
		
		if(transform.name.Equals ("MyBoss(Clone)") || transform.name.Equals ("MyBoss"))
		{
			Achieve.Instance.ProcessQuest("MyBoss",1);
			Achieve.Instance.ProcessQuest("1MyBoss",1);
		}
		
		// Every kill, whatever the name, also counts toward KillEnemy and pays ExOfEnemy
		// experience.
		Achieve.Instance.ProcessQuest("KillEnemy",1);
		
		
		
		GetEx.Instance.PlayerGetEx (ExOfEnemy);
		
		isSendEx = true;
	}
	
	void Update () {
		// Runs once per death: every branch below sets isDie, so later frames skip this block.
		if (!isDie && mau <= 0){
			if(!isSendEx)
			{
				SendExToPlayer();
			}
			// A normal death plays a random clip and the Die trigger; an electric death waits 4
			// seconds longer before removal.
			if(!isDieElectric && !isDieGas){
				int ID = Random.Range(0,enemyDeadClip.Length);
				AudioSource.PlayClipAtPoint(enemyDeadClip[ID],transform.position);
				isDie = true;
				networkView.RPC ("SetAnimation",RPCMode.All,"Die");
				SetAllCollider2DStatus(false);
				StartCoroutine(DestroyAfterSecond(timeDisappear));
			}else if(isDieElectric)
			{
				isDie = true;
				networkView.RPC ("SetAnimation",RPCMode.All,"DieElectric");
				SetAllCollider2DStatus(false);
				StartCoroutine(DestroyAfterSecond(timeDisappear + 4));
			}else if(isDieGas){
				SetAllCollider2DStatus(false);
				isDieGas = false;
				if(transform.localScale.x == -1){
					GameObject DieAnimation = Instantiate (dieGasAnimation, transform.position, Quaternion.Euler(0,0,0)) as GameObject;
					Destroy(DieAnimation,6f);
					gameObject.transform.localScale = new Vector3(0,0,0);
				}else{
					GameObject DieAnimation = Instantiate (dieGasAnimation, transform.position, Quaternion.Euler(0,0,0)) as GameObject;
					Vector3 theScale = transform.localScale;
					theScale.x = -1;
					DieAnimation.transform.localScale = theScale;
					Destroy(DieAnimation,6f);
					gameObject.transform.localScale = new Vector3(0,0,0);
				}
				isDie = true;
				StartCoroutine(DestroyAfterSecond(timeDisappear));
			}
		}
	
		// OffElectric runs every frame but only acts once thisTime has passed 0.5 seconds since
		// the last electric contact.
		thisTime += Time.deltaTime;
		OffElectric ();
	}
	
	void OffElectric(){
		if(thisTime > 0.5f && isElectricShocked){
			networkView.RPC("SetAnimationFalse",RPCMode.All,"isHurtElectric");
			isElectricShocked = false;
			stop.isActive = true;
		}
	}
	
	void OnTriggerStay2D (Collider2D coll){
		// Stay fires on every physics step of overlap, so Electric deals 10 and fire 12 per step
		// rather than once.
		if(coll.CompareTag("Electric") && !isDie){
			stop.isActive = false;
			thisTime = 0f;
			isElectricShocked = true;
			networkView.RPC("SetAnimationTrue",RPCMode.All,"isHurtElectric");
			TakeDamage(10);
			// Marks the death style only if this hit brought mau to zero while alive; Update then
			// uses it.
			if(mau <= 0 && !isDie)
			{
				isDieElectric = true;
			}
		}else if(coll.CompareTag("FireOfPlayer") && !isDie){
			Debug.Log("chet luas");
			TakeDamage(12);
			fireHurt.emit = true;
			// The burn emitter stays on for 2 seconds after each fire hit.
			Invoke("TurnOffFire",2f);
			if(mau <= 0 && !isDie)
			{
				isDieGas = true;
			}
		}
	}
	
	void OnTriggerEnter2D (Collider2D coll){
		if (coll.CompareTag("Bullet") || coll.CompareTag("PistolBullet") || coll.CompareTag("SniperBullet")
			|| coll.CompareTag("grenade") || coll.CompareTag("knife") || coll.CompareTag("xBullet")
			|| coll.CompareTag("xPistolBullet") || coll.CompareTag("xSniperBullet")){
		
			StartCoroutine(EmitterEmit(BloodEnemy1_1,.1f));
			StartCoroutine(EmitterEmit(BloodEnemy1_2,.1f));
			
			// Damage per tag: PistolBullet 180, SniperBullet 350, Bullet 50, grenade 1000, knife
			// 300, xSniperBullet 280, xBullet 80, xPistolBullet 220; each tag reaches exactly one
			// branch.
			if (mau > 0){
				
				int ID = Random.Range(0,enemyHurtClip.Length);
				AudioSource.PlayClipAtPoint(enemyHurtClip[ID],transform.position);
				
				if(coll.CompareTag("PistolBullet"))
				{
					TakeDamage(180);
				}
				else if(coll.CompareTag("SniperBullet"))
				{
					TakeDamage(350);
				}
				else if(coll.CompareTag("Bullet")){
					TakeDamage(50);
				}
				if(coll.CompareTag("grenade")){
					TakeDamage(1000);
				}
				if(coll.CompareTag("knife")){
					TakeDamage(300);
				}
				else if(coll.CompareTag("xSniperBullet")){
					TakeDamage(280);
				}
				else if(coll.CompareTag("xBullet")){
					TakeDamage(80);
				}
				else if(coll.CompareTag("xPistolBullet")){
					TakeDamage(220);
					
				}
				
			}
			
			// Grenades, knives and both sniper bullets stay alive and pass through; the other
			// projectiles are removed on hit.
			if(!coll.CompareTag("grenade") && !coll.CompareTag("knife") && !coll.CompareTag("SniperBullet")
				&& !coll.CompareTag("xSniperBullet"))
			{
				Spawner.Destroy (coll.gameObject);
			}
		}
		
		
	}
	
	void OnSerializeNetworkView (BitStream stream, NetworkMessageInfo info)
	{
		// The reader must read in the writer's order, position then mau; a receiving peer
		// overwrites its own mau and position with the values.
		if (stream.isWriting){
			int i = mau;
			Vector3 position = transform.position;

			stream.Serialize(ref position);
			stream.Serialize(ref i);

		}else
		{
			Vector3 position=Vector3.zero;
			int i = 0;
			
			stream.Serialize(ref position);
			stream.Serialize(ref i);

			mau = i;
			transform.position = position;

		}
	}
	
	//RPC
	[RPC]
	void SetAnimation(string ani){
		animator.SetTrigger(ani) ;
		
	}
	
	[RPC]
	void TakeDamage (int amount)
	{
		mau -= amount;
	}
	
	IEnumerator DestroyAfterSecond(float second){
		yield return new WaitForSeconds(second);
		// Clears this view's buffered RPCs so peers joining later do not replay them for an object
		// that no longer exists.
		Network.RemoveRPCs(GetComponent<NetworkView>().viewID);
		Destroy (gameObject);
	}
	
	IEnumerator EmitterEmit(ParticleEmitter pe,float second)
	{
		pe.emit = true;
		yield return new WaitForSeconds(second);
		pe.emit = false;
	}
	
	/// <summary>
	/// Switches every 2D collider on this object and its children, so a dead monster takes no
	/// further hits or triggers.
	/// </summary>
	public void SetAllCollider2DStatus(bool active)
	{
		Collider2D[] coll = gameObject.GetComponentsInChildren<Collider2D>();
		foreach (Collider2D c in coll)
		{
			c.enabled = active;
		}
	}
	
	[RPC]
	void SetAnimationTrue(string ani){
		if(animator != null){
			animator.SetBool(ani, true);
		}
	}
	
	[RPC]
	void SetAnimationFalse(string ani){
		if(animator != null){
			animator.SetBool(ani, false);
		}
	}
	
	void ExitTriggerni(string isHurtElectric)
	{
		SetAnimationFalse(isHurtElectric);
	}
	
	void TurnOffFire()
	{
		fireHurt.emit = false;
	}
}
