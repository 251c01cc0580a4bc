/*
 * Tracks a wall's health and plays its hit, broken and death animations as enemy attacks touch it.
 * Touching attacks deal damage through the Attack coroutine at most once per attack interval,
 * since each hit resets the shared timer. At zero health the wall plays its death animation once
 * and is destroyed half a second later.
 */
using UnityEngine;
using System.Collections;

public class WallDefenseSingle : MonoBehaviour
{
	private float timer;
	private bool isHurt;
	private bool isDie = false;
	public Animator anim;
    public int heathOfWall = 3000;
	public float aSEnemy1 = 0.5f;
	public float aSBossFire = 0.3f;
	public float aSEnemy4 = 0.2f;

	void Start ()
	{
		isHurt = false;
	}

	void Update ()
	{
		// isDie keeps the death trigger and Destroy from repeating on later frames.
		if (!isDie && heathOfWall <= 0)
		{
			anim.SetBool ("Broken", false);
			anim.SetTrigger ("Die");
			isDie = true;
			Destroy (gameObject, 0.5f);
		}
	}

	void OnTriggerStay2D (Collider2D other)
	{
		// One timer serves all staying colliders, and each staying collider adds deltaTime per
		// call, so several overlaps fill it faster.
		timer += Time.deltaTime;
		if (other.CompareTag ("AttackPosEnemy1") && timer >= aSEnemy1)
		{
			StartCoroutine ("Attack", 10);
		}
		if (other.CompareTag ("FireOfBoss") && timer >= aSBossFire)
		{
			StartCoroutine ("Attack", 20);
		}
		if (other.CompareTag ("BladeOfEnemy4") && timer >= aSEnemy4)
		{
			StartCoroutine ("Attack", 10);
		}


	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.CompareTag ("rightWallDefense"))
		{


		}
		if (other.CompareTag ("BulletOfMonster"))
		{
			StartCoroutine ("Attack", 20);
		}
		else if (other.CompareTag ("AttackPosEnemy1"))
		{
			StartCoroutine ("Attack", 20);
		}



	}

	IEnumerator Attack (int damage)
	{
		timer = 0;
		isHurt = true;


		if (heathOfWall > 0)
		{
			// Below 2000 health each hit also triggers the broken look.
			if (heathOfWall < 2000)
				anim.SetTrigger ("Broken");
			anim.SetTrigger ("Hit");
			TakeDamage (damage);
		}

		yield return new WaitForSeconds (1f);
		isHurt = false;
	}

	private void TakeDamage (int amount)
	{
		heathOfWall -= amount;
	}


}
