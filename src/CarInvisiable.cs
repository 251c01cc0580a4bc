using UnityEngine;

public class CarInvisiable : MonoBehaviour {
	public GameObject thisGameObject;

	private EnemyHealth enemyHealthsc;
	
	// Use this for initialization
	void Start () {
		enemyHealthsc = gameObject.GetComponentInChildren<EnemyHealth> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Deactivates the object once no camera renders this one. It comes back only while
	/// EnemyHealth.mau &gt; 0.
	/// </summary>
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
