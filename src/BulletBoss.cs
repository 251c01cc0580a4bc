/*
 * Fires the projectile along its local up axis each time it is enabled and hands it back to
 * Spawner after lifeTime seconds.
 */
using UnityEngine;

public class BulletBoss : MonoBehaviour {
	public int speed = 10;
	public float lifeTime = 1.0f;
	public int power = 1;
	
	void OnEnable() {
		rigidbody2D.velocity = transform.up.normalized*speed;
		Invoke("Die", lifeTime);
	}
	
	void Die() {
		Spawner.Destroy(gameObject);
	}
			
	void Start () {
	}
	
	void OnDisable() {
		// If the object is disabled early, the pending Die is cancelled, so the next enable starts
		// a new timer.
		CancelInvoke("Die");
	}
}
