/*
 * Plays a short hurt-particle burst when this trigger collider meets an enemy attack, a monster, a
 * monster bullet or boss fire, and aims the emitter by the player's facing.
 */
using UnityEngine;
using System.Collections;

public class Mech_Hurt_particle : MonoBehaviour {
    public Mech_Player1 script_player;
    public ParticleEmitter emitter;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("AttackPosEnemy1") || other.CompareTag("monster") ||
            other.CompareTag("BulletOfMonster") || other.CompareTag("FireOfBoss"))
        {
            StartCoroutine(EmitterEmit(emitter, 0.1f));
        }
    }
    /// <summary>
    /// Turns emission on for the given seconds, then off. A new hit during the wait starts another
    /// coroutine.
    /// </summary>
    public IEnumerator EmitterEmit(ParticleEmitter pe,float second)
    {
        if (!script_player.isTurnLeft)
        {
            pe.transform.localEulerAngles = new Vector3(0, 0, 0);
            pe.emit = true;
            yield return new WaitForSeconds(second);
            pe.emit = false;
        }
        else
        {
            // Facing left turns the emitter 180 degrees about y, however often it is hit.
            pe.transform.localEulerAngles = new Vector3(0, 180, 0);
            pe.emit = true;
            yield return new WaitForSeconds(second);
            pe.emit = false;
        }
    }
}
