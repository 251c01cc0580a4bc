/*
 * Lets the server fire one bullet on every peer. Attack picks a vertical speed between -0.5 and
 * 0.5 and sends it with Shoot, so all copies fly the same way.
 */
using UnityEngine;

public class ShootFromAnim : MonoBehaviour {
	
	public GameObject bullet;
	private bool isShooting;
	public Transform gunPosition;
	public Transform parentObject;
	
	// Use this for initialization
	void Start () {
		
	}
	
	public void Attack () {
		if(Network.isServer){
			this.networkView.RPC("Shoot", RPCMode.All,Random.RandomRange(-0.5f,0.5f));
		}
	}
	
	[RPC]
	void Shoot(float random){
		GameObject instantiatedProjectile = Spawner.Spawn(bullet, gunPosition.position, Quaternion.Euler(new Vector3(0f, 0f, 0f)));
		instantiatedProjectile.transform.Rotate(0, 0, 0);
		instantiatedProjectile.rigidbody2D.velocity = new Vector2 (5f * parentObject.localScale.x, random);
	}
}
