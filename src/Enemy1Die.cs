/*
 * Die1 waits 0.4 seconds, moves the particle system onto the "particle" sorting layer and plays
 * it.
 */
using UnityEngine;
using System.Collections;

public class Enemy1Die : MonoBehaviour {
	public ParticleSystem dieParticles1;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	IEnumerator Die1(){
		yield return new WaitForSeconds(0.4f);
		
		dieParticles1.renderer.sortingLayerName="particle";
		dieParticles1.Play();
		
	}
}
