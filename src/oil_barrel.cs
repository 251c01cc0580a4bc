/*
 * Makes a barrel react to hits. Bullet tags count up, starting the gas fire from the first hit and
 * exploding the barrel from the third. Grenade, electric or player fire explodes it at once.
 */
using UnityEngine;

public class oil_barrel : MonoBehaviour {
	public Animator anim;
	private int count ;
	public ParticleEmitter fireGas;

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("Bullet") || other.gameObject.CompareTag("SniperBullet") || other.gameObject.CompareTag("PistolBullet") 
		                                         || other.gameObject.CompareTag("xBullet") || other.gameObject.CompareTag("xSniperBullet") || other.gameObject.CompareTag("xPistolBullet")){
			anim.SetTrigger("Hit");
			count ++;
			if(count >= 1 && count < 3){
				fireGas.emit = true;
			}
			// count keeps rising after 3, so each later bullet triggers Explode again.
			if(count >= 3){
					fireGas.emit = false;
					anim.SetTrigger("Explode");
			}
		}

		if(other.gameObject.CompareTag("grenade") || other.gameObject.CompareTag("Electric") || other.gameObject.CompareTag("FireOfPlayer")){
			anim.SetTrigger("Explode");
		}
	}


}
