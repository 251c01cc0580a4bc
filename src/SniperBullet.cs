using UnityEngine;

/// <summary>
/// Passes through everything but walls and otherwise expires after lifeTime.
/// </summary>
public class SniperBullet : MonoBehaviour {

	public float lifeTime=.2f;//bullet destroy afer lifeTime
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
		//if bullet collider wall,invoke destroy bullet immediately
		if(coll.CompareTag("wall")){
			// Same wall delay as the other bullets.
			Invoke("DestroyBullet",0.03f);
			
		}
	}
	//destroy bullet
	private void DestroyBullet(){
		Spawner.Destroy(gameObject);
	}
}
