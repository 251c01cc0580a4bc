/*
 * Keeps the player's health, the health-bar sprite, the attack animation and the death sequence in
 * step. Damage arrives through TakeDamage, which runs the death sequence once and then redraws the
 * bar. Touching a "monster" collider turns on the attack animation. The Fire coroutine spawns a
 * bullet and clears the attack flag one second later.
 */
using UnityEngine;
using System.Collections;

public class APlayer6 : MonoBehaviour 
{	
	public int startHealth = 100;
	public Transform bulletSpawn;
	
	public float currentHealth; 
	public AudioClip shoot;

	bool isDie;
	public Animator animator;
	public SpriteRenderer healthBar; 
	Vector3 healthScale;
	float x;
	bool isAttack;
	public GameObject bullet;
	public GameObject uiGameOver;

    // Use this for initialization
    void Start () 
	{
		currentHealth = startHealth;
		healthScale = healthBar.transform.localScale;
		healthScale.x =1;
		UpdateHealthBar ();

	}
	
	public void TakeDamage (int takeDamage)
	{
		// Negative input heals, because the value is subtracted.
		currentHealth -= takeDamage;
		// PlayerDie runs once, on the hit that takes health to zero or below.
		if (currentHealth <= 0 && !isDie) {
			PlayerDie();
			isDie = true;
		}
		UpdateHealthBar ();
	}

	IEnumerator Fire(){

		AudioSource.PlayClipAtPoint (shoot, this.transform.position);
		// One random value, between -1 and 1, sets both the tilt in degrees and the vertical
		// speed, so the spread stays small.
		float ran = Random.Range (-1f, 1f);
		GameObject instantiatedProjectile = Spawner.Spawn(bullet,bulletSpawn.position, Quaternion.Euler(new Vector3(0,0,0)));
		instantiatedProjectile.transform.Rotate(0,0,ran);
		// The sign of localScale.x mirrors the facing, so the bullet flies left or right at 50
		// units per second.
		instantiatedProjectile.rigidbody2D.velocity = new Vector2(50*this.gameObject.transform.localScale.x,ran);
		yield return new WaitForSeconds(1f);
		animator.SetBool("Attack",false);
		isAttack = false;
	}

	private void OnTriggerStay2D(Collider2D coll)
	{
		if (coll.CompareTag ("monster")) {
			AttackAnimation();
		}
	}

	[RPC]
	private void AttackAnimation(){
		// Because of the isAttack guard, the animator bool is set only once until Fire clears it.
		if (!isAttack) {
			isAttack = true;
			animator.SetBool ("Attack", true);
		}
	}

	[RPC]
	void PlayerDie(){
		animator.SetTrigger ("Die");
		// EndGame is due after 2 s and the object is destroyed after 3 s, so the invoke still
		// runs.
		Destroy (this.gameObject, 3f);
		Invoke ("EndGame", 2f);
		// Hides the three named weapon children of the first child by scaling them to zero.
		foreach(Transform component in this.transform.GetChild(0).transform){
			if(component.name=="german_gun_mp40_default"){
				component.transform.localScale=new Vector3(0f,0f,0f);
			}
			if(component.name=="german_gun_pistol_default"){
				component.transform.localScale=new Vector3(0f,0f,0f);
			}
			if(component.name=="german_gun_knife_default"){
				component.transform.localScale=new Vector3(0f,0f,0f);
			}

		}
	}

	void EndGame()
	{
		uiGameOver.transform.localScale = new Vector3 (1, 1, 1);

	}

	public void UpdateHealthBar ()
	{
		// For example, 100 health gives a lerp factor of 0.99 and a width of 0.01.
		healthBar.material.color = Color.Lerp(Color.green, Color.red, 1-currentHealth * 0.0001f);
		x = (healthScale.x * currentHealth * 0.0001f);
		// Clamps the width to 0 to 1 so negative health or heavy healing cannot flip the bar or
		// stretch it.
		if (x < 0f)
			x = 0;
		if (x > 1f)
			x = 1;
		healthBar.transform.localScale = new Vector3(x, 1, 1);

	}
}
