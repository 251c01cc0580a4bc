/*
 * Runs the top shop bar. On first run it writes default money, diamond and remove-ads values to
 * PlayerPrefs, shows the balances, and makes the two buttons play panel animations. Diamonds are
 * read again every frame, so changes made elsewhere appear at once; money is read only in Start.
 * The remove-ads button plays the offer panel while p_remove_ads is 0 and shows the success object
 * for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Top_Shop : MonoBehaviour {
	
	GameObject Remove_Ads_Panel;
	GameObject Panel_IAP_Shop;
	GameObject Successful_remove_ads;
	public Button btn_remove_ads;
	public Button btn_buy_diamond;
	public Text txt_money;
	public Text txt_diamond;
	
	void Start () {
		Successful_remove_ads = GameObject.Find("Successful_IAP");
		Remove_Ads_Panel = GameObject.Find("Remove_Ads_Panel");
		Panel_IAP_Shop = GameObject.Find("Panel_IAP_Shop");
		
		btn_remove_ads.onClick.AddListener(btn_remove_ads_click);
		btn_buy_diamond.onClick.AddListener(btn_buy_diamond_click);
		// These keys are written only when absent, so values already stored are kept.
		if(!PlayerPrefs.HasKey("p_Diamond")){
			PlayerPrefs.SetFloat("p_Diamond",0.0f);
		}
		if(!PlayerPrefs.HasKey("p_Money")){
			PlayerPrefs.SetFloat("p_Money",0.0f);
		}
		if(!PlayerPrefs.HasKey("p_remove_ads")){
			PlayerPrefs.SetInt("p_remove_ads",0);
		}
		
		txt_money.text = PlayerPrefs.GetFloat("p_Money").ToString();
		txt_diamond.text = PlayerPrefs.GetFloat("p_Diamond").ToString();
		
	}
	
	void Update () {
		txt_diamond.text = PlayerPrefs.GetFloat("p_Diamond").ToString();
	}
	
	void btn_remove_ads_click(){
		
		if(PlayerPrefs.GetInt("p_remove_ads")==0){
			Remove_Ads_Panel.animation.Play("remove_ads_in");
		}
		else
			Successful_remove_ads.transform.localScale = new Vector3(1f,1f,1f);
		
	}
	
	void btn_buy_diamond_click(){

		Panel_IAP_Shop.animation.Play("IAP_panel_in");
		
	}
}
