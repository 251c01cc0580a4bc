/*
 * Deals damage from enemy hitboxes to the parent Player_06. While a melee or fire hitbox stays in
 * contact, damage lands each time the timer reaches that hitbox's interval. Bullets and entry into
 * an enemy attack zone deal 20 at once. Every hit resets the timer and briefly emits blood.
 */
using UnityEngine;
using System.Collections;

public class EnemyAttackPlayer06 : MonoBehaviour {

	private bool isHurt;
	public ParticleEmitter BloodPlayer;
	private Player_06 player1;
	private bool playerInRange;

	private float timer;
	private float timeHurt;
	private bool isRegen;
	public float aSEnemy1 = 0.5f;
	public float aSBossFire = 0.3f;
	public float aSEnemy4 = 0.2f;
	void Start(){
		isHurt = false;
		player1 = gameObject.GetComponentInParent<Player_06>();
	}

	void OnTriggerStay2D(Collider2D other) {
		
		// One timer is shared by all tags, and it counts only while some trigger stays in contact.
		// With aSEnemy4 at 0.2, for example, a blade hit lands about every 0.2 s of contact.
		timer += Time.deltaTime;
		if (other.CompareTag ("AttackPosEnemy1") && (timer >= aSEnemy1)) {
			StartCoroutine("Attack", 10);
		}
		if (other.CompareTag ("FireOfBoss") && timer >= aSBossFire) {
			StartCoroutine ("Attack", 20);
		}
		if (other.CompareTag ("BladeOfEnemy4") && (timer >= aSEnemy4)) {
			StartCoroutine("Attack", 10);
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag ("BulletOfMonster")) {
			if (player1.currentHealth > 0) {
				StartCoroutine ("Attack", 20);
			}
		} else if (other.CompareTag ("AttackPosEnemy1")) {
			if (player1.currentHealth > 0) {
				StartCoroutine ("Attack", 20);
			}
		}
		
	}

	IEnumerator Attack(int damage){
		timer = 0f;
		isHurt = true;
		if (player1.currentHealth > 0) {
			StartCoroutine (EmitterEmit (BloodPlayer, 0.1f));
			player1.TakeDamage (damage);
		}
		yield return new WaitForSeconds (1);
	    isHurt = false;

	}

	IEnumerator EmitterEmit(ParticleEmitter pe, float second){
		pe.emit = true;
		yield return new WaitForSeconds(second);
		pe.emit = false;
	}

	IEnumerator Regenration(){
		isRegen = true;
		player1.TakeDamage(-20);
		yield return new WaitForSeconds(2);
	    isRegen = false;
	}
}
