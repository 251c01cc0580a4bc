/*
 * Applies damage to the player component found on a parent object (APlayer6) when its trigger
 * touches tagged enemy attacks. Bullets and some first hits deal damage once, on entry. Blades,
 * enemy melee zones and boss fire deal repeated damage while they stay inside, paced by one shared
 * timer. Each hit goes through the Attack coroutine, which resets that timer, shows a short blood
 * burst and then calls APlayer6.TakeDamage.
 */
using UnityEngine;
using System.Collections;

public class AEnemyAttackPlayer06 : MonoBehaviour 
{		
	/// <summary>
	/// Seconds of contact needed between repeated hits; these are compared against the shared
	/// timer, one value for each attacker tag.
	/// </summary>
	public float aSEnemy1 = 0.5f;
	public float aSBossFire = 0.3f;
	public float aSEnemy4 = 0.2f;
	
	bool isHurt;
	public ParticleEmitter BloodPlayer;
	
	APlayer6 player1;

	bool playerInRange;
	float timer;
	float timeHurt;
	bool isRegen;
    // Use this for initialization
    void Start () 
	{
		isHurt = false;
		// Looks up the player on this object or a parent, so this trigger can sit on a child
		// collider.
		player1 = gameObject.GetComponentInParent<APlayer6> ();
	}
	
   private void OnTriggerStay2D(Collider2D other)
    {
		// Runs once per overlapping collider per physics step, so two overlapping attackers make
		// the timer fill twice as fast.
		timer += Time.deltaTime;
		if (other.CompareTag ("AttackPosEnemy1")&& timer>=aSEnemy1) {
			// The string overload of StartCoroutine passes the damage as its single argument.
			StartCoroutine("Attack", 10);
		}
		if (other.CompareTag ("FireOfBoss")&& timer>=aSBossFire) {
			StartCoroutine("Attack", 20);
		}
		if (other.CompareTag ("BladeOfEnemy4")&& timer>=aSEnemy4) {
			StartCoroutine("Attack", 10);
		}
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
		if (other.CompareTag ("BulletOfMonster")) {
			if(player1.currentHealth>0)
			{
				StartCoroutine("Attack", 20);
			}
		}
		else if (other.CompareTag ("AttackPosEnemy1")) {
			if(player1.currentHealth>0)
			{
				StartCoroutine("Attack", 20);
			}
		}
		else if (other.CompareTag ("SniperBullet")) {
			if(player1.currentHealth>0)
			{
				// A 500-point hit is far more than the 100 starting health.
				StartCoroutine("Attack", 500);
			}
		}
    }

	IEnumerator Attack (int damage){
		// Resetting the timer here restarts the wait for every repeating attacker, not only the
		// one that hit.
		timer = 0;
		isHurt = true;
		if(player1.currentHealth>0)
		{
			StartCoroutine(EmitterEmit(BloodPlayer,0.1f));
			player1.TakeDamage(damage);
		}
		yield return new WaitForSeconds(1f);
		isHurt = false;
	}
	
	IEnumerator EmitterEmit(ParticleEmitter pe,float second)
	{
		pe.emit = true;
		yield return new WaitForSeconds(second);
		pe.emit = false;
	}

	IEnumerator Regenration (){
		isRegen = true;
		// TakeDamage subtracts, so a negative value adds 20 health.
		player1.TakeDamage (-20);
		yield return new WaitForSeconds(2f);
		isRegen = false;
	}
}
