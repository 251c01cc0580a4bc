/*
 * In the "Arena4Boss" scene, grows the object by 20% at a randomly chosen interval, capped at nine
 * growth steps.
 */
using UnityEngine;
using System;

public class ObjectBigger : MonoBehaviour {
	private int index;
	void Start () {
		if (Application.loadedLevelName == "Arena4Boss") {
			// The integer Range excludes 5, so one of the four cases always runs: repeat every 10,
			// 15, 20 or 35 s after a 2 s delay.
			int choice = UnityEngine.Random.Range (1, 5);
			switch (choice) {
			case 1:
				InvokeRepeating ("ScaleBigger", 2, 10);
				break;
			case 2:
				InvokeRepeating ("ScaleBigger", 2, 15);
				break;
			case 3:
				InvokeRepeating ("ScaleBigger", 2, 20);
				break;
			case 4:
				InvokeRepeating ("ScaleBigger", 2, 35);
				break;
			}
		}
	}

	public void ScaleBigger() {
		index ++;
		// Only the first nine calls grow the object, giving a final size of 1.2^9, about 5.16
		// times the start; the repeating invoke keeps running but does nothing.
		if (index < 10) {
			this.transform.localScale = new Vector3 (this.transform.localScale.x * 1.2f, this.transform.localScale.y * 1.2f, this.transform.localScale.z * 1.2f);
		}
	}

}
