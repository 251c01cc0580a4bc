/*
 * When the assigned OK button is clicked, this object hides itself by setting its scale to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_OK_succefull : MonoBehaviour {

	public Button btn_OK;

	// Use this for initialization
	void Start () {
		btn_OK.onClick.AddListener(btn_OK_click);
	}

	void btn_OK_click(){
		this.gameObject.transform.localScale = new Vector3(0f,0f,0f);
		
	}

}
