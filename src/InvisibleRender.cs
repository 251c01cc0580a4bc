using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class InvisibleRender : MonoBehaviour {
	public GameObject thisGameObject;
	// Use this for initialization
	void Start () {
	}
	
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Toggles the object with visibility and does no health check.
	/// </summary>
	void OnBecameInvisible() {
		if (thisGameObject != null) {
			thisGameObject.SetActive (false);
		}
	}
	void OnBecameVisible() {
		if (thisGameObject != null ) {
			thisGameObject.SetActive (true);
		}
	}
}
