/*
 * Fires an enemy's gun from its animation. Update watches the base layer for the FireGun state
 * and, 0.3 s later, spawns one bullet whose direction follows isLeftFire. isFire allows only one
 * pending shot, and Attack_ss_soldier toggles isLeftFire when it turns the soldier.
 */
using UnityEngine;
using System.Collections;

public class variable : MonoBehaviour {
	
	public GameObject bullet;
	public Transform gunPosition;
	public float bulletSpeed;
	public Animator animator;
	private bool isFire = false;
	private AnimatorStateInfo currentState;
	public GameObject SS;
	private Monstermove ms;
	public bool isLeft = true;
	public bool isLeftFire = true;
	
	void Start () {
		ms = SS.GetComponent<Monstermove>();
		currentState = animator.GetCurrentAnimatorStateInfo(0);
	}
	

	void Update () {
		if(ms != null && animator != null)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).IsName("FireGun") && !isFire && !ms.isDie){
				isFire = true;
				Invoke ("Fire",0.3f);
			}
		}
	}
	
	void Fire(){
		StartCoroutine(Attack());
	}
	
	IEnumerator Attack() {
		float ran = UnityEngine.Random.Range(-1f, 1f);
		GameObject instantiatedProjectile;
		// Leftward shots tilt by -ran, while rightward ones are turned 180 about y and tilt by
		// ran.
		if(isLeftFire)
		{
			instantiatedProjectile = Spawner.Spawn(bullet, gunPosition.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
			instantiatedProjectile.transform.Rotate(0, 0, -ran);
			instantiatedProjectile.rigidbody2D.velocity = new Vector2 (- bulletSpeed, ran);
		}
		else
		{
			instantiatedProjectile = Spawner.Spawn(bullet, gunPosition.position, Quaternion.Euler(new Vector3(0f, 180f, 0f)));
			instantiatedProjectile.transform.Rotate(0, 0, ran);
			instantiatedProjectile.rigidbody2D.velocity = new Vector2 (bulletSpeed, ran);
		}
		
		// If FireGun is still playing when isFire clears, another shot follows about 0.31 s later.
		yield return new WaitForSeconds(0.01f);
		isFire= false;
	}
}
