/*
 * Pressing Q while the shared death flag is false sets that flag, triggers Die1 or Die2 at random
 * and then plays the matching particle system on the particle layer.
 */
using UnityEngine;
using System.Collections;

public class PlayerDie : MonoBehaviour 
{
	public Animator animator;
	public ParticleSystem dieParticles1;
	public ParticleSystem dieParticles2;
	
	void Awake () {
		
		
	}
	void Update () 
	{
		if(StaticClass_player1.isDie == false && Input.GetKeyDown("q"))
		{
			// The integer Range excludes 3, so random is 1 or 2.
			int random = Random.Range(1,3);
			StaticClass_player1.isDie = true;
			string triggerName = "Die"+random;
			animator.SetTrigger(triggerName);
			if(random == 1)
			{
				StartCoroutine(Die1());
			}else if( random == 2)
			{
				StartCoroutine(Die2());
			}
		}
	}
	
	IEnumerator Die1()
	{
		// Die1's particles start 0.7 seconds after the trigger, and Die2's after 0.5 seconds.
		yield return new WaitForSeconds(0.7f);
		
		dieParticles1.renderer.sortingLayerName="particle";
		dieParticles1.Play();
		
	}
	IEnumerator Die2()
	{
		yield return new WaitForSeconds(0.5f);
		
		dieParticles2.renderer.sortingLayerName="particle";
		dieParticles2.Play();
		
	}
}
