using UnityEngine;
using System.Collections;

public class GunBarreEnd : MonoBehaviour 
{
	private ParticleSystem gunParticles;
	
	void Awake () 
	{
		gunParticles = GetComponent<ParticleSystem>();
	}
	
	void Update () 
	{
		// GetKey is true every frame the key is held, so a new coroutine starts each frame.
		if(StaticClass_player1.isGun && Input.GetKey("space"))
		{
			StartCoroutine( PlayParticle());
		}
	}
	
	IEnumerator PlayParticle()
	{
		gunParticles.Play();
		
		yield return new WaitForSeconds(0.2f);
		
		// Stops once space is no longer held; while it is held, a later coroutine checks again.
		if(!Input.GetKey("space"))
		{
			gunParticles.Stop();
		}
	}
}
