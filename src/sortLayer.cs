/*
 * On start, puts the first legacy particle emitter found in the children onto the "particle"
 * sorting layer.
 */
using UnityEngine;

public class sortLayer : MonoBehaviour {
	
	ParticleEmitter paticleEmitter;
	// Use this for initialization
	void Start () {
		paticleEmitter = GetComponentInChildren<ParticleEmitter>();
		paticleEmitter.renderer.sortingLayerName="particle";
	}
	
	
}
