/*
 * Fires timed shots: Awake caches two muzzle transforms and schedules Attack every two seconds.
 * Attack spawns the projectile matching weaponType through Spawner, tilts it slightly at random
 * and sets its velocity.
 */
using UnityEngine;

public class HumanAIAttack : MonoBehaviour {
    Animator animator;
    public GameObject bullet;   
    public GameObject pistolBullet;
    public GameObject sniperBullet;
	public string weaponType = "Gun";
	public float speed = 10;
    bool isLeft;
    Transform pistolPosition;
    Transform gunPosition;

	void Awake () {
        // Muzzles are found by child index, so reordering the model hierarchy changes which
        // transforms are used.
        gunPosition = transform.GetChild(0).GetChild(5).GetChild(0);
        pistolPosition = transform.GetChild(0).GetChild(5).GetChild(1);
        // Repeats every 2 seconds with no initial delay.
        InvokeRepeating("Attack",0,2);
        isLeft = true;
        animator = this.gameObject.GetComponent<Animator>();
        if (weaponType == "Gun")
        {
            animator.SetTrigger("isFireGun");
        }

	}
	
	// Update is called once per frame
	void Update () {
	}

	void Attack(){
        // The same random value serves as the tilt in degrees and as the vertical speed; for 0.5
        // and speed 10, a right-facing shot turns 0.5 degrees and moves at (10, 0.5).
        float randomAngle = Random.Range(-1.0f, 1.0f);
        GameObject newBullet;
        // When isLeft is false, shots are rotated 180 degrees about y, given negative x speed and
        // set no fire trigger. A weaponType other than Gun, Pistol or Sniper spawns nothing.
        if (isLeft == true)
        {
            if (weaponType == "Gun")
            {
                animator.SetTrigger("isFireGun");
                newBullet = Spawner.Spawn(bullet, gunPosition.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                newBullet.transform.Rotate(0, 0, randomAngle);
                newBullet.rigidbody2D.velocity = new Vector2(speed, randomAngle);
            }
            else if (weaponType == "Pistol")
            {
                animator.SetTrigger("FirePistol");
                newBullet = Spawner.Spawn(pistolBullet, pistolPosition.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                newBullet.transform.Rotate(0, 0, randomAngle);
                newBullet.rigidbody2D.velocity = new Vector2(speed, randomAngle);
            }
            else if (weaponType == "Sniper")
            {
                // Sniper shots reuse the pistol fire trigger and the gun muzzle.
                animator.SetTrigger("FirePistol");
                newBullet = Spawner.Spawn(sniperBullet, gunPosition.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                newBullet.transform.Rotate(0, 0, randomAngle);
                newBullet.rigidbody2D.velocity = new Vector2(speed, randomAngle);
            }
            
        }

        else if(weaponType == "Gun")
        {
            newBullet = Spawner.Spawn(bullet, gunPosition.position, Quaternion.Euler(new Vector3(0, 180, 0)));
            newBullet.transform.Rotate(0, 0, randomAngle);
            newBullet.rigidbody2D.velocity = new Vector2(-speed, randomAngle);
        }
        else if (weaponType == "Pistol")
        {
            newBullet = Spawner.Spawn(pistolBullet, pistolPosition.position, Quaternion.Euler(new Vector3(0, 180, 0)));
            newBullet.transform.Rotate(0, 0, randomAngle);
            newBullet.rigidbody2D.velocity = new Vector2(-speed, randomAngle);
        }
        else if (weaponType == "Sniper")
        {
            newBullet = Spawner.Spawn(sniperBullet, gunPosition.position, Quaternion.Euler(new Vector3(0, 180, 0)));
            newBullet.transform.Rotate(0, 0, randomAngle);
            newBullet.rigidbody2D.velocity = new Vector2(-speed, randomAngle);
        }
       
	}

   
    /// <summary>
    /// Lets a networked call fire any animator trigger by name.
    /// </summary>
    [RPC]
    void SetAnimation(string ani)
    {
        animator.SetTrigger(ani);
    }
}
