/*
 * Equips a shop item the player already owns when its tile is pressed. OnPointerDown reads the
 * item id that Dataselection.getdataWeapon wrote into child 6 and looks the item up. Only if the
 * saved Player_Shopping list contains that id does it pass the item to AddWeaponUsing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class ClickItemUsing : MonoBehaviour, IPointerDownHandler,IPointerEnterHandler,IPointerExitHandler {

	static Dictionary<string,int> itemA;
	public GameObject listItemOfPlayer;
	public List<string> listBought = new List<string>();

	// Use this for initialization
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void OnPointerExit(PointerEventData eventData)
	{

	}
	

	public void OnPointerDown(PointerEventData eventData){
		listBought = datashopv3.ConvertStringToList(PlayerPrefs.GetString ("Player_Shopping"), '.');
		// int.Parse throws if child 6 holds non-numeric text, so getdataWeapon must fill the tile
		// before it can be pressed.
		int itemid = int.Parse (transform.GetChild (6).GetComponent<Text> ().text.ToString ());
		Items itemFinded = datashopv3.GetByID (itemid);
		if (datashopv3.CheckExitItem (listBought, itemid.ToString ())) {
			AddWeaponUsing (itemFinded);
		} 

	}
	public void OnPointerEnter(PointerEventData eventData)
	{

	}

	public void AddWeaponUsing(Items item){
		// Saves the id under the PlayerPrefs key for the item's tag and swaps the icon in the
		// matching loadout slot (child 0 player, 1 SMG, 2 pistol, 3 knife). Any other tag changes
		// nothing.
		switch(item.tag)
		{
			case "Player":
				PlayerPrefs.SetString("Character",""+item.itemId);
				Image obj = listItemOfPlayer.transform.GetChild(0).GetChild(0).GetComponent<Image>();
				Sprite newsprite=Resources.Load<Sprite>(item.itempath+item.itemIcon);
				obj.sprite =newsprite;
				break;
			case "SMG":
				PlayerPrefs.SetString("SMG",""+item.itemId);
				Image obj1 = listItemOfPlayer.transform.GetChild(1).GetChild(0).GetComponent<Image>();
				Sprite newsprite1=Resources.Load<Sprite>(item.itempath+item.itemIcon);
				obj1.sprite =newsprite1;
				break;
			case "Pistol":
				PlayerPrefs.SetString("Pistol",""+item.itemId);
				Image obj2 = listItemOfPlayer.transform.GetChild(2).GetChild(0).GetComponent<Image>();
				Sprite newsprite2=Resources.Load<Sprite>(item.itempath+item.itemIcon);
				obj2.sprite =newsprite2;
				break;
			case "Knife":
				PlayerPrefs.SetString("Knife",""+item.itemId);
				Image obj3 = listItemOfPlayer.transform.GetChild(3).GetChild(0).GetComponent<Image>();
				Sprite newsprite3=Resources.Load<Sprite>(item.itempath+item.itemIcon);
				obj3.sprite =newsprite3;
				break;
		}

	}
}
