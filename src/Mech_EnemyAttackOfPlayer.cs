/*
 * Applies enemy damage to the parent Mech_Player1 and heals it slowly when left alone. Contact
 * tags start the Attack coroutine, which marks the player hurt for one second; while hurt, Update
 * keeps timeHurt at zero, and after more than 5 s unhurt Regenration heals 1 point per second
 * while health is below startHealth.
 */
using UnityEngine;
using System.Collections;

public class Mech_EnemyAttackOfPlayer : MonoBehaviour {

	private bool isHurt;
	public ParticleEmitter BloodPlayer;
	private Mech_Player1 player1;
	bool playerInRange;
	private float timer;

	private float timeHurt;
	private bool isRegen;

	public bool isMech;
	private float timeIsMech;

	public float aSEnemy1 = 0.5f;
	public float aSBossFire = 0.3f;
	public float aSEnemy4 = 0.2f;

	void Start () {
		isHurt = false;
		player1 = gameObject.GetComponentInParent<Mech_Player1>();
		isMech = true;
	}

	void Update () {
		timeHurt += Time.deltaTime;

		if (timeHurt > 5 && !isRegen && player1.currentHealth < player1.startHealth) {
			isHurt = false;
			StartCoroutine("Regenration");
		}

		if (isHurt) {
			timeHurt = 0;
		}
		timeIsMech += Time.deltaTime;
		if(isMech == true && timeIsMech > 10000)
		{
			isMech = false;
		}
	}

	void OnTriggerStay2D (Collider2D other) {
		// timer is shared by every overlapping collider and reset only by Attack, so staying in an
		// AttackPosEnemy1 zone deals 10 damage about every 0.5 s.
		timer += Time.deltaTime;
		if (other.CompareTag ("AttackPosEnemy1") && timer >= aSEnemy1) {
			StartCoroutine("Attack", 10);
		}
		if (other.CompareTag ("FireOfBoss") && timer >= aSBossFire) {
			StartCoroutine("Attack", 20);
		}
		if (other.CompareTag ("BladeOfEnemy4") && timer >= aSEnemy4) {
			StartCoroutine("Attack", 10);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.CompareTag ("BulletOfMonster") || other.CompareTag ("FireOfBoss")) {
			if(player1.currentHealth > 0)
			{
				StartCoroutine("Attack", 20);
			}
		} else if (other.CompareTag ("AttackPosEnemy1")) {
			if(player1.currentHealth > 0)
			{
				StartCoroutine("Attack", 20);
			}
		}
	}
	
	IEnumerator Attack (int damage) {
		timer = 0;
		isHurt = true;
		if (player1.currentHealth > 0) {
			player1.TakeDamage (damage);
		} 
		yield return new WaitForSeconds (1f);
		isHurt = false;
	}

	IEnumerator Regenration()
	{
		isRegen = true;
		// A negative damage heals; isRegen blocks another regen until this one's 1 s wait ends.
		player1.TakeDamage (-1);
		yield return new WaitForSeconds (1f);
		isRegen = false;
	}
}
