/*
 * Applies hits to the parent MonsterControl from 2D trigger contacts and regenerates its health
 * after a quiet spell. Contacts that persist build up a shared timer, and each tag has its own
 * interval before it hurts. New contacts hurt at once. Attack resets the timer, marks the
 * character hurt for a second, emits blood and calls TakeDamage. Update restarts a quiet clock on
 * every hit. After more than 5 s without one, it heals through Regenration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyAttackOfMonster : MonoBehaviour
{
    private bool isHurt;
    public ParticleEmitter BloodPlayer;
    private MonsterControl player1;
    private bool playerInRange;
    private float timer;
    public float aSEnemy1 = 0.5f;
    public float aSBossFire = 0.3f;
    public float aSEnemy4 = 0.2f;

    void Start ()
    {
        isHurt = false;
        player1 = gameObject.GetComponentInParent<MonsterControl>();
    }

    void OnLevelWasLoaded()
    {
        gameObject.transform.position = new Vector3(0, 0, 0);
    }

    private float timeHurt;
    bool isRegen;
    // Update is called once per frame
    void Update()
    {
        timeHurt += Time.deltaTime;
        // More than 5 s must pass without a hit. isRegen blocks a second Regenration during the 2
        // s wait, so health rises by about 1 every 2 s until it reaches startHealth.
        if (timeHurt > 5f && !isRegen && player1.currentHealth < player1.startHealth)
        {
            isHurt = false;
            StartCoroutine("Regenration");
        }

        if (isHurt)
        {
            timeHurt = 0;
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // One timer is shared by all sources and grows once per call for each overlapping
        // collider. Several contacts therefore reach their interval sooner.
        timer += Time.deltaTime;
        if (other.CompareTag("AttackPosEnemy1") && timer >= aSEnemy1)
        {
            StartCoroutine("Attack", 10);
        }

        if (other.CompareTag("FireOfBoss") && timer >= aSBossFire)
        {
            StartCoroutine("Attack", 20);
        }

        if (other.CompareTag("BladeOfEnemy4") && timer >= aSEnemy4)
        {

            StartCoroutine("Attack", 10);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.CompareTag("BulletOfMonster"))
        {
            if (player1.currentHealth > 0)
            {
                StartCoroutine("Attack", 20);
            }
        }

        else if (other.CompareTag("AttackPosEnemy1"))
        {
            if (player1.currentHealth > 0)
            {
                StartCoroutine("Attack", 20);
            }
        }

        else if (other.CompareTag("car"))
        {
            // A car both squashes the character and deals 20 damage.
            StartCoroutine("ScalePlayer");

            StartCoroutine("Attack", 20);
        }
    }

    IEnumerator ScalePlayer()
    {
        player1.isActive = false;
        // Squashes the height to 0.2 for 1 s and turns off MonsterControl input meanwhile. The
        // height is then set to 1, not to the value it had before.
        gameObject.transform.localScale = new Vector3(transform.localScale.x, 0.2f, transform.localScale.z);
        yield return new WaitForSeconds(1f);
        gameObject.transform.localScale = new Vector3(transform.localScale.x, 1f, transform.localScale.z);
        player1.isActive = true;
    }

    IEnumerator Attack(int damage)
    {
        // Resetting the shared timer makes every persistent source wait its full interval again.
        timer = 0;

        isHurt = true;

        if (player1.currentHealth > 0)
        {
            StartCoroutine(EmitterEmit(BloodPlayer, 0.1f));
            player1.TakeDamage(damage);
        }
        yield return new WaitForSeconds(1);
        isHurt = false;
    }

    IEnumerator EmitterEmit(ParticleEmitter pe, float second)
    {
        pe.emit = true;
        yield return new WaitForSeconds(second);
        pe.emit = false;
    }
    
    IEnumerator Regenration()
    {
        isRegen = true;
        // A negative amount through TakeDamage adds 1 health. Update only starts this while
        // currentHealth is below startHealth.
        player1.TakeDamage(-1);
        yield return new WaitForSeconds(2f);
        isRegen = false;
    }
}
