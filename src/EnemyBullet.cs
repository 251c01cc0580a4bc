using UnityEngine;

/// <summary>
/// Enemy bullet with a timed expiry that also goes on hitting the "Player" or a "wall" tag.
/// </summary>
public class EnemyBullet : MonoBehaviour {
	public float lifeTime = .2f;//bullet destroy afer lifeTime
	private float spawnTime;//gametime spawn bullet

	// Use this for Start on Active
	void OnEnable() {
		spawnTime=Time.time;//get game time spawn bullet
	}

	// Update is called once per frame
	void Update () {
		//if gametime greater than(spawntime + lifetime) then  invoke destroy the bullet
		if(Time.time > spawnTime + lifeTime){
			DestroyBullet();
		}
	}

	void OnTriggerEnter2D(Collider2D coll){
			//if this bullet collide with player
		if(coll.CompareTag("Player")){
			// Touching both tags schedules two Invoke calls. The earlier one destroys the bullet.
			Invoke("DestroyBullet",.01f);
		}
		if(coll.CompareTag("wall")){
			Invoke("DestroyBullet",0.03f);
	
		}
	}
	//destroy bullet
	private void DestroyBullet(){
		Spawner.Destroy(gameObject);
	}
}
