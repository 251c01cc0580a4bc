/*
 * Makes a bunker enemy fire a bullet to the left every 2.5 s while it is alive. isFire gates
 * FixedUpdate so only one Shooting coroutine runs at a time.
 */
using UnityEngine;
using System.Collections;

public class BunkerShooting : EnemyHealth {
	
	public GameObject bullet;
	public Transform gunPosition;
	public float bulletSpeed;
	private new bool isFire;
		
	public AudioClip clipShooting;
	
	void Start () {
	}
	
	void FixedUpdate () {
		if(!isFire && !isDie){	
			StartCoroutine(Shooting());
		}
	}
	IEnumerator Shooting() {
		isFire = true;
		// ran sets both the z tilt and the vertical speed. For example, 0.8 gives a slightly
		// rising shot.
		float ran = UnityEngine.Random.Range(-1.5f, 1.5f);
		GameObject instantiatedProjectile = Spawner.Spawn(bullet, gunPosition.position, Quaternion.Euler(new Vector3(0f, 180f, 0f)));
		instantiatedProjectile.transform.Rotate(0, 180, ran);
		instantiatedProjectile.rigidbody2D.velocity = new Vector2 (- bulletSpeed, ran);
		yield return new WaitForSeconds(2.5f);
		isFire= false;
	}
}
