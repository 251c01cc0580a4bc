/*
 * Moves a crosshair with keys read through CFInput and, on J, plays a shot. The crosshair then
 * hides for one second before it can fire again.
 */
using UnityEngine;
using System.Collections;

public class bullseyeMove : MonoBehaviour {

	public AudioClip[] clipShoot;
	public GameObject bullet;

	bool isShoot = true;
	float speed = 5;
	public Animator animator;
	void Update()
	{
		//duong ngam thay doi vi tri
		if (CFInput.GetKey(KeyCode.A)) {
			
			// A takes priority over D; vertical movement is limited to y between -4.3 and 5, with
			// no horizontal limit.
			gameObject.transform.Translate(-Vector3.right * speed * Time.deltaTime);
		}else if (CFInput.GetKey(KeyCode.D)) {
			
			gameObject.transform.Translate(Vector3.right * speed * Time.deltaTime);
		}
		if (CFInput.GetKey(KeyCode.W)
		    && gameObject.transform.position.y < 5f) {
			
			gameObject.transform.Translate(Vector3.up * speed * Time.deltaTime);
		}else if (CFInput.GetKey(KeyCode.S)
		          && gameObject.transform.position.y > -4.3f) {
			
			gameObject.transform.Translate(-Vector3.up * speed * Time.deltaTime);
		}

		if (CFInput.GetKey(KeyCode.J) && isShoot) {
			// Cleared before Shooting runs, so holding J does not fire again until the coroutine
			// sets it back.
			isShoot = false;
			Shooting();
		}
	}

	void Shooting()
	{
		animator.SetTrigger("isShoot");

		// clipShoot needs at least two entries: index 0 here and index 1 after the cooldown.
		AudioSource.PlayClipAtPoint(clipShoot[0],gameObject.transform.position,10f);
		
		StartCoroutine(ChangeShootingVariable(1f));
	}
	
	IEnumerator ChangeShootingVariable(float time)
	{
		// Scaling to zero hides the crosshair, but Update still moves it during the cooldown.
		gameObject.transform.localScale = new Vector3(0,0,0);
		yield return new WaitForSeconds(time);
		
		AudioSource.PlayClipAtPoint(clipShoot[1],gameObject.transform.position,100f);
		isShoot = true;
		// Restores a fixed 0.5 scale, whatever the scale was before the shot.
		gameObject.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
	}
}
