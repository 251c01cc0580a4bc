/*
 * Shrinks thisGameObject to zero scale when this sprite leaves every camera's view. When the
 * sprite returns, it restores the scale, but only while the child EnemyHealth has mau above zero.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class InvisiableGameObject : MonoBehaviour {
	public GameObject thisGameObject;
	private EnemyHealth enemyHealthsc;
	// Use this for initialization
	void Start () {
		enemyHealthsc = gameObject.GetComponentInChildren<EnemyHealth> ();
	}


	// Update is called once per frame
	void Update () {

	}
	void OnBecameInvisible() {
		if (thisGameObject != null) {
			thisGameObject.transform.localScale = new Vector3(0,0,0);
		}
	}
	void OnBecameVisible() {
		if (thisGameObject != null && enemyHealthsc != null && enemyHealthsc.mau > 0) {
			// Restores (1,1,1) regardless of the scale the object had before it was hidden.
			thisGameObject.transform.localScale = new Vector3(1,1,1);
		}
	}
}
