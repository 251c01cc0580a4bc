using UnityEngine;
using UnityEngine.UI;

public class show_tip_fire : MonoBehaviour {
	
	GameObject Tip_fire;
	public Button btn_close;
	bool isFirst = true;
	
	void Start () {
		btn_close.onClick.AddListener(BtnClose_Click);
		Tip_fire = GameObject.Find("Tip_fire");
	}
	
	void BtnClose_Click(){
		Tip_fire.transform.localScale = new Vector3(0f,0f,0f);
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.CompareTag("Player")){
			// Only this peer's own player clears isFirst, so the tip shows to it at most once.
			if(isFirst){	
				if(other.networkView.isMine){
					Tip_fire.transform.localScale = new Vector3(1f,1f,1f);
					// Hides after 7 s unless the close button hides it first.
					Invoke("Hide_tip_fire",7.0f);
					isFirst = false;
				}
			}
		}
	}


	void Hide_tip_fire(){
		Tip_fire.transform.localScale = new Vector3(0f,0f,0f);
	}
}
