/*
 * Holds a networked player's health and basic attack. Enemy scripts call TakeDamage, which sends
 * PlayerDie to every peer the first time health reaches zero. OnSerializeNetworkView streams
 * currentHealth. Staying near a monster sets the Attack animation bool, and Fire clears it a
 * second later.
 */
using UnityEngine;
using System.Collections;

public class Player_06 : MonoBehaviour {

	public Transform bulletSpawn;
	public GameObject bullet;
	public float currentHealth;
	public int startHealth = 100;
	private bool isDie;
	public Animator animator;
	public SpriteRenderer healthBar;
	private Vector3 healthScale;
	private float x;
	private bool isAttack;

	void Start () {
		currentHealth = startHealth;
	}
	
	void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info) {

		// On write the local health is sent. On read the received value replaces the local one.
		float healthSize = currentHealth;
		if(stream.isWriting)
			stream.Serialize(ref healthSize);
		else
		{
			stream.Serialize(ref healthSize);
			currentHealth = healthSize;		
		}
	}
	
	void Update () {
	}
	
	public void TakeDamage (int takeDamage){
		// Health is not clamped, so 15 hit for 20 gives -5. The call that first ends at or below
		// zero sends PlayerDie.
		currentHealth -= takeDamage;
		if(currentHealth <= 0 && !isDie){
			this.networkView.RPC ("PlayerDie" , RPCMode.All);
			isDie = true;
		}
		UpdateHealthBar();
	}

	IEnumerator Fire(){
		float ran = UnityEngine.Random.Range(-1f, 1f);
		GameObject instantiatedProjectile = Spawner.Spawn(bullet, bulletSpawn.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
		// A positive x scale means facing right, so the bullet keeps its rotation and moves at
		// +50. With an x scale of -1, it is turned 180 and moves at -50.
		if(gameObject.transform.localScale.x > 0){
			instantiatedProjectile.transform.Rotate(0, 0, ran);
		}else{
			instantiatedProjectile.transform.Rotate(0, 180, ran);
		}
		instantiatedProjectile.rigidbody2D.velocity = new Vector2 (50f * gameObject.transform.localScale.x, ran);
		yield return new WaitForSeconds(1);
		animator.SetBool("Attack",false);
		isAttack = false;
	}

	void OnTriggerStay2D(Collider2D coll){
		if (coll.CompareTag("monster")){
			AttackAnimation();
		}
	}	

	void AttackAnimation(){
		if (!isAttack){
			isAttack = true;
			animator.SetBool ("Attack", true);
		}
	}
	
	[RPC]
	void PlayerDie(){
		animator.SetTrigger ("Die");
		Destroy(gameObject, 1);
		// Hides the three named weapons under the first child by setting their scale to zero while
		// the death animation plays. The player itself is removed 1 s later.
		foreach (Transform trans in transform.GetChild(0).transform){
			if(trans.name == "german_gun_mp40_default"){
				trans.transform.localScale = new Vector3(0,0,0);
			}
			if(trans.name == "german_gun_pistol_default"){
				trans.transform.localScale = new Vector3(0,0,0);
			}
			if(trans.name == "german_gun_knife_default") {
				trans.transform.localScale = new Vector3(0f,0f,0f);
			}
		}
	}
	
	public void UpdateHealthBar(){

	}
}
