/*
 * Deactivates thisGameObject when this sprite leaves every camera's view. When the sprite returns,
 * it reactivates the object, but only while the child Monstermove still has mau above zero.
 */
using UnityEngine;

/// <summary>
/// Visibility callbacks come from a renderer on this object, hence the required SpriteRenderer.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class InvisiableMonstermove : MonoBehaviour {
	public GameObject thisGameObject;
	private Monstermove enemyHealthsc;
	// Use this for initialization
	void Start () {
		enemyHealthsc = gameObject.GetComponentInChildren<Monstermove> ();
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnBecameInvisible() {
		if (thisGameObject != null) {
			thisGameObject.SetActive (false);
		}
	}
	void OnBecameVisible() {
		if (thisGameObject != null && enemyHealthsc != null && enemyHealthsc.mau > 0) {
			thisGameObject.SetActive (true);
		}
	}
}
