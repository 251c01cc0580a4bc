/*
 * Tracks a castle wall's hit points, lowers them when tagged enemy colliders touch it, and ends
 * the game when they run out. Trigger callbacks start the Attack coroutine by name, which plays
 * hit animations and subtracts damage through TakeDamage. Update polls the health each frame and,
 * once it reaches zero, plays the death animation, reveals the game-over UI and destroys the
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(NetworkView))]
public class CastleHealth : MonoBehaviour
{
    public GameObject uiGameOver;
    bool isHurt;
    bool isDie;
    public Animator anim;
    public int heathOfWall = 10000;
    /// <summary>
    /// One cooldown shared by every stay-damage source: each OnTriggerStay2D call adds to it and
    /// each Attack resets it, so a hit from any tag restarts the wait for all the others.
    /// </summary>
    float timer = 0;
    public float aSEnemy1 = 0.5f;
    public float aSBossFire = 0.3f;
    public float aSEnemy4 = 0.2f;
    // Use this for initialization
    void Start()
    {
        isHurt = false;
    }

    // Update is called once per frame
    void Update()
    {
        // isDie makes the death sequence run only once; without it Die would retrigger every frame
        // during the half second before destruction.
        if(isDie == false)
        {
            if(heathOfWall <=0)
            {
                anim.SetBool("Broken", false);
                anim.SetTrigger("Die");
                isDie = true;
                uiGameOver.transform.localScale = new Vector3(1, 1, 1);
               
                Destroy(this.gameObject, 0.5f);
            }
        }
        
        
    }
	

    [RPC]
    void UnlockCamera()
    {
      
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // This runs once per overlapping collider per physics step, so several attackers inside
        // the trigger at the same time fill the timer faster.
        timer += Time.deltaTime;
       
        if (other.CompareTag("AttackPosEnemy1"))
        {
            if (timer >= aSEnemy1)
            {
                // With aSEnemy1 at 0.5, a single Enemy1 deals 10 damage roughly every half second,
                // so the default 10000 health takes about 1000 such hits.
                StartCoroutine("Attack", 10);  
            }
        }
        if (other.CompareTag("FireOfBoss"))
        {
            if (timer >= aSBossFire)
            {
                StartCoroutine("Attack", 20);
            }
        }
        
        if (other.CompareTag("BladeOfEnemy4"))
        {
            if (timer >= aSEnemy4)
            {
                StartCoroutine("Attack", 10);
            }
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("rightWallDefense"))
        {

        }
        if (other.CompareTag("BulletOfMonster"))
        {
            StartCoroutine("Attack", 20);
        }
        else if(other.CompareTag("AttackPosEnemy1"))
        {
            StartCoroutine("Attack", 20);
        }

    }
    IEnumerator Attack(int damage)
    {
        timer = 0;
        isHurt = true;
        if (heathOfWall > 0)
        {
            if(heathOfWall <2000)
            {
                anim.SetTrigger("Broken");
            }
            anim.SetTrigger("Hit");
            TakeDamage(damage);
        }
        

        yield return new WaitForSeconds(1f);
        isHurt = false;
    }
    void TakeDamage(int amount)
    {
        heathOfWall -= amount;
    }

}
