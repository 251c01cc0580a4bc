using UnityEngine;

/// <summary>
/// Player bullet that destroys itself lifeTime seconds after each enable, or shortly after touching
/// a wall.
/// </summary>
public class Bullet : MonoBehaviour {
	public float lifeTime=.2f;//bullet destroy afer lifeTime
	private float spawnTime;//gametime spawn bullet
	private int count=0;
	// Use this for Start on Active
	void OnEnable() {
		// Taken in OnEnable, not Start, so the timer restarts each time the object is re-enabled.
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
		//if this bullet collider with monsters
		if(coll.CompareTag("monster")){
		}
		//if bullet collider wall,invoke destroy bullet immediately
		if(coll.CompareTag("wall")){
			// The short delay lets the bullet reach the wall before it goes.
			Invoke("DestroyBullet",0.03f);
			
		}
	}
	//destroy bullet
	private void DestroyBullet(){
		// Every removal path ends here, whether by timeout or by collision.
		Spawner.Destroy(gameObject);
	}
}
