/*
 * Shows the stick tip and its arrow two seconds after Start and hides them at seven seconds,
 * moving the shared step to 2. In the GameStart1 scene, every shared tip flag is first set to 1
 * and the step to 1.
 */
using UnityEngine;

public class Tip_Start : MonoBehaviour {

	GameObject Tip_stick;
	GameObject Tip_stick_arrow;
	GameObject Tip_fire;

	void Start () {
		if(Application.loadedLevelName=="GameStart1"){
			Static_tip_start.is_tip_stick = 1;
			Static_tip_start.is_tip_fire = 1;
			Static_tip_start.is_tip_reload = 1;
			Static_tip_start.is_tip_change_weapon = 1;
			Static_tip_start.step = 1;
		}

		Tip_stick = GameObject.Find("Tip_stick");
		Tip_stick_arrow = GameObject.Find("Tip_stick_arrow");
		Tip_fire = GameObject.Find("Tip_fire");

		// Both delays count from Start, so the tip stays visible for five seconds (7.0 minus 2.0).
		Invoke("Show_tip_stick",2.0f);
		Invoke("Hide_tip_stick",7.0f);
	}
	

	void Show_tip_stick(){
		// Scale switches visibility while the object stays active, so GameObject.Find can still
		// locate it.
		Tip_stick.transform.localScale = new Vector3(1f,1f,1f);
		Tip_stick_arrow.transform.localScale = new Vector3(1f,1f,1f);
	}

	void Hide_tip_stick(){
		Tip_stick.transform.localScale = new Vector3(0f,0f,0f);
		Tip_stick_arrow.transform.localScale = new Vector3(0f,0f,0f);
		Static_tip_start.step = 2;
	}

	void Hide_tip_fire(){
		Tip_fire.transform.localScale = new Vector3(0f,0f,0f);
	}

}
