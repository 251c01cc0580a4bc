/*
 * Activates every direct child when anything enters this object's 2D trigger.
 */
using UnityEngine;

public class EnableChild : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll){
		foreach (Transform tran in transform)
		{
			tran.gameObject.SetActive(true);
		}
	}
}
