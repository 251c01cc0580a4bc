using UnityEngine;
using System.Collections;

/// <summary>
/// A script used for an enemy using weapons.
/// </summary>
public class Car2Shooting : EnemyHealth
{
	/// <summary>
	/// this enemy's animator
	/// </summary>
	public Animator anim;

	/// <summary>
	/// Its target position's transform
	/// </summary>
	public Transform targetPos;

	/// <summary>
	/// The bullet prefab of this enemy
	/// </summary>
	public GameObject bullet;

	/// <summary>
	/// The transform of the gunPosition
	/// </summary>
	public Transform gunPosition;

	/// <summary>
	/// The bullet speed of this enemy
	/// </summary>
	public int bulletSpeed = -5;

	// Use this for initialization
	void Start () {
		StartCoroutine(Run());
	}
	
	private IEnumerator Run()
	{
		iTween.MoveTo(gameObject, targetPos.position, 10f);
		// The attack is sent after 6 of the 10 seconds the move takes.
		yield return new WaitForSeconds(6f);
		networkView.RPC("Attack", RPCMode.All);
	}
	
	[RPC]
	void Attack()
	{
		anim.SetTrigger("Attack");
	}

	void Shoot()
	{
		if(Network.isServer)
		{
			float random = Random.RandomRange(-1f, 0.7f);
			// Drawn only on the host and sent with the RPC, so every player gives the bullet the
			// same vertical speed, between -1 and 0.7.
			networkView.RPC("Fire", RPCMode.All, random);
		}

	}
	
	[RPC]
	void Fire(float random)
	{
		GameObject go = Spawner.Spawn(bullet, gunPosition.position, Quaternion.Euler(new Vector3(0, 0, 0)));
		go.transform.Rotate(0, 0, 0);
		// With the default bulletSpeed of -5, bullets travel toward negative x.
		go.rigidbody2D.velocity = new Vector2(bulletSpeed, random);
	}
}
