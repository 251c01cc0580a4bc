/*
 * While the player is alive and holds the knife, space clears both firing flags and triggers a
 * walking or standing knife animation, depending on the Walk flag.
 */
using UnityEngine;
using System.Collections;

public class KnifeSword : MonoBehaviour {

	public Animator animator;
	bool isPlaySound = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!StaticClass_player1.isDie && StaticClass_player1.isKnife)
		{
			animator.SetBool("FiringWalk", false);
			animator.SetBool("Firing", false);
			if(Input.GetKeyDown("space"))
			{
				if(isPlaySound)
				{
					StartCoroutine( PlaySound());
				}
				if(animator.GetBool("Walk"))
				{
					animator.SetTrigger("WalkKnifeTrigger");
				}else
				{
					animator.SetTrigger("StillKnifeTrigger");
				}
			}
		}	
	}
	
	IEnumerator PlaySound()
	{
		// The flag stays false for 0.5 seconds, so presses in that time still animate but play no
		// sound.
		isPlaySound = false;
		audio.Play();
		yield return new WaitForSeconds(0.5f);
		isPlaySound = true;
	}
}
