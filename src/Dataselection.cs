/*
 * Runs the armory screen, and all its shared state lives in PlayerPrefs: the owned-id list in
 * Player_Shopping, balances in p_Money and p_Diamond, the player level, and one equipped id per
 * slot key. Start shows the balances, seeds starter items, fills the SMG panel and draws the
 * loadout. Each tab method refills one panel through getdataWeapon, scales that panel to 1 and the
 * other four to 0, and makes it the scroll content. The buy methods check ownership and balance,
 * save the new list and balance, then equip through AddWeaponUsing, which also refreshes the
 * balance labels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

public class Dataselection : MonoBehaviour {
	
	
	public GameObject Charactor;
	public GameObject Weapon;
	public GameObject pistal;
	public GameObject knife;
	public GameObject mech;
	[HideInInspector]
	public ScrollRect scroll;
	[HideInInspector]
	public RectTransform rec;
	List<string> listBought;
	public GameObject listItemOfPlayer;
	public GameObject uiDiamon;
	public GameObject uiMoney;
	public GameObject NotEnoughtMoney;
	public AudioClip clipbuy;
	/// <summary>
	/// Player level, compared against each item's itemLevelUnlock in getdataWeapon.
	/// </summary>
	int level;
	/// <summary>
	/// Panel chosen by the last getdataWeapon call; a tag that matches no case leaves it as it was.
	/// </summary>
	GameObject obj;
	static Dictionary<string,int> itemA;

	static Dictionary<string,int> itemB;
	// Use this for initialization
	void Start () {

		// PlayerPrefs.GetFloat returns 0 for an absent key, so a new player sees 0 for both
		// balances.
		uiMoney.GetComponentInChildren<Text>().text = PlayerPrefs.GetFloat ("p_Money").ToString();
		uiDiamon.GetComponentInChildren<Text>().text = PlayerPrefs.GetFloat ("p_Diamond").ToString();
		// Level is stored as a string and parsed, so int.Parse throws if it is not an integer;
		// without the key the level starts at 1.
		if (PlayerPrefs.HasKey ("Level")) {
			level = int.Parse(PlayerPrefs.GetString("Level"));
		} else {
			level = 1;
		}
		listBought = datashopv3.ConvertStringToList(PlayerPrefs.GetString ("Player_Shopping"), '.');
		// Fewer than two saved ids, an empty save included, counts as a fresh player. The five
		// starter ids are appended to whatever was read and the list is written back, so later
		// reads see at least five entries.
		if (listBought.Count <2) {
			listBought.Add("901");
			listBought.Add("1");
			listBought.Add ("1001");
			listBought.Add ("301");
			listBought.Add ("401");
			PlayerPrefs.SetString ("Player_Shopping", datashopv3.ConvertListToString (listBought));
		}
		scroll = GetComponent<ScrollRect>();
		rec= transform.GetChild(1).transform.GetComponent<RectTransform>();
		rec.rect.Set(2f,2f,2f,2f); 
		// Fills the SMG panel so the screen opens with data; LoadDefaultPlayer then writes any
		// missing slot keys before reading them.
		getdataWeapon ("SMG");
		LoadDefaultPlayer();

	}
	public void LoadDefaultPlayer()
	{
		// Writes a default id for each slot key not yet saved, so the int.Parse calls below always
		// find a value; "001" parses to 1, the same item as the starter id "1".
		if (!PlayerPrefs.HasKey ("Character")) {
			PlayerPrefs.SetString("Character","901");
		}
		if (!PlayerPrefs.HasKey ("SMG")) {
			PlayerPrefs.SetString ("SMG", "001");
		}
		if (!PlayerPrefs.HasKey ("Pistol")) {
			PlayerPrefs.SetString ("Pistol", "301");
		}
		if (!PlayerPrefs.HasKey ("Knife")) {
			PlayerPrefs.SetString ("Knife", "401");
		}
		
		// For each slot: look up the equipped id, load its sprite from itempath plus itemIcon
		// under Resources, and show it in child N of the loadout (0 character, 1 SMG, 2 pistol, 3
		// knife).
		Items itemFinded = datashopv3.GetByID (int.Parse (PlayerPrefs.GetString ("Character")));
		Image obj = listItemOfPlayer.transform.GetChild(0).GetChild(0).GetComponent<Image>();
		Sprite newsprite=Resources.Load<Sprite>(itemFinded.itempath+itemFinded.itemIcon);
		obj.sprite =newsprite;
		itemFinded = datashopv3.GetByID (int.Parse (PlayerPrefs.GetString ("SMG")));
		Image obj1 = listItemOfPlayer.transform.GetChild(1).GetChild(0).GetComponent<Image>();
		Sprite newsprite1=Resources.Load<Sprite>(itemFinded.itempath+itemFinded.itemIcon);
		obj1.sprite =newsprite1;
		itemFinded = datashopv3.GetByID (int.Parse (PlayerPrefs.GetString ("Pistol")));
		Image obj2 = listItemOfPlayer.transform.GetChild(2).GetChild(0).GetComponent<Image>();
		Sprite newsprite2=Resources.Load<Sprite>(itemFinded.itempath+itemFinded.itemIcon);
		obj2.sprite =newsprite2;
		itemFinded = datashopv3.GetByID (int.Parse (PlayerPrefs.GetString ("Knife")));
		Image obj3 = listItemOfPlayer.transform.GetChild(3).GetChild(0).GetComponent<Image>();
		Sprite newsprite3=Resources.Load<Sprite>(itemFinded.itempath+itemFinded.itemIcon);
		obj3.sprite =newsprite3;
		// Balances are redrawn here too, so calling this method alone refreshes the whole loadout
		// view.
		uiMoney.GetComponentInChildren<Text>().text = PlayerPrefs.GetFloat ("p_Money").ToString();
		uiDiamon.GetComponentInChildren<Text>().text = PlayerPrefs.GetFloat ("p_Diamond").ToString();

		

	}
	/// <summary>
	/// Fills the panel for the tag with one tile per child, pairing the n-th child with the n-th
	/// item GetByTag returns. The panel therefore must not have more children than there are items
	/// with that tag.
	/// </summary>
	public void getdataWeapon(string tag){

		int index = 0;
		//get list items by tag name;
		List<Items> listItems = datashopv3.GetByTag(tag);
		switch (tag) {
		case "Player":
			//Player render to View
			obj = Charactor;
			break;
		case "SMG":
			//Weapon render to View
			obj = Weapon;
			break;
		case "Pistol":
			//Weapon render to View
			obj = pistal;
			break;
		case "Knife":
			//Weapon render to View
			obj = knife;
			break;
		case "Mech":
			//Weapon render to View
			obj = mech;
			break;
		}
		
		//Put show list Weapon in the view by tag
		foreach(Transform child in obj.transform){
			// Tiles use fixed child indexes: 3 icon, 4 name, 5 description, 6 id (read back by
			// ClickItemUsing), 7 unlock level, 8 price, 10 damage; child 9 is shrunk once the item
			// is unlocked.
			child.name = "Items"+listItems[index].itemId;
			//Get image in prefabe
			Image imgitem =  child.transform.GetChild(3).GetComponent<Image>();
			//Load image by path
			Sprite spriteItem = Resources.Load<Sprite>(listItems[index].itempath + listItems[index].itemIcon);
			//replece image
			imgitem.sprite = spriteItem;
			//Gan du lieu cac item la weapon
			child.transform.GetChild(8).GetChild(0).transform.GetComponent<Text>().text = listItems[index].itemPrice.ToString();
			child.transform.GetChild(10).GetChild(0).transform.GetComponent<Text>().text = listItems[index].itemDamage.ToString();
			child.transform.GetChild(4).GetComponent<Text>().text = listItems[index].itemName.ToString();
			child.transform.GetChild(5).GetComponent<Text>().text = listItems[index].itemDescription.ToString();
			//Gan diem level cho sung
			child.transform.GetChild(6).GetComponent<Text>().text = listItems[index].itemId.ToString();
			child.transform.GetChild(7).GetComponent<Text>().text = listItems[index].itemLevelUnlock.ToString();
			// Example: at level 3, an item with itemLevelUnlock 2 has child 9 scaled to zero,
			// while one needing level 5 keeps it.
			if(level >= listItems[index].itemLevelUnlock)
			{
				child.transform.GetChild(9).localScale = new Vector3(0,0,0);
			}

			//Giao dien butoon click
			listBought = datashopv3.ConvertStringToList(PlayerPrefs.GetString ("Player_Shopping"), '.');
			if (datashopv3.CheckExitItem (listBought, listItems [index].itemId.ToString ())) {
				child.transform.GetChild (8).localScale = new Vector3 (0,0,0);
				child.transform.GetChild (9).localScale = new Vector3 (0,0,0);
				child.transform.GetChild (10).localScale = new Vector3 (0,0,0);
			} 
			index++;
		}
	}

	/// <summary>
	/// Tab handlers: children 0 to 4 are the character, SMG, pistol, knife and mech panels. After
	/// each call exactly one of them is at scale 1 and set as the ScrollRect content. Mech is the
	/// only tab without the click sound.
	/// </summary>
	public void Charactorselect(){
		AudioSource.PlayClipAtPoint(clipbuy,new Vector3(0,0,0));  
		getdataWeapon ("Player");
		transform.GetChild (0).localScale = new Vector3 (1, 1, 1);


		transform.GetChild (1).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (2).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (3).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (4).localScale = new Vector3 (0, 0, 0);
			
		scroll.content = transform.GetChild (0).transform.GetComponent<RectTransform> ();
		
	}
	public void WeaPon(){
		AudioSource.PlayClipAtPoint(clipbuy,new Vector3(0,0,0));
		getdataWeapon ("SMG");
		transform.GetChild (0).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (2).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (3).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (4).localScale = new Vector3 (0, 0, 0);

		transform.GetChild (1).localScale = new Vector3 (1, 1, 1);
		scroll.content = transform.GetChild (1).transform.GetComponent<RectTransform> ();
	}
	public void Pistol(){
		AudioSource.PlayClipAtPoint(clipbuy,new Vector3(0,0,0));
		getdataWeapon ("Pistol");
		transform.GetChild (0).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (1).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (3).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (4).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (2).localScale = new Vector3 (1, 1, 1);
		scroll.content = transform.GetChild (2).transform.GetComponent<RectTransform> ();
	}
	public void Knife(){
		AudioSource.PlayClipAtPoint(clipbuy,new Vector3(0,0,0));
		getdataWeapon ("Knife");
		transform.GetChild (0).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (1).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (2).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (4).localScale = new Vector3 (0, 0, 0);
		
		transform.GetChild (3).localScale = new Vector3 (1, 1, 1);
		scroll.content = transform.GetChild (3).transform.GetComponent<RectTransform> ();
	}
	public void Mech(){
		getdataWeapon ("Mech");
		transform.GetChild (0).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (1).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (2).localScale = new Vector3 (0, 0, 0);
		transform.GetChild (3).localScale = new Vector3 (0, 0, 0);
		
		transform.GetChild (4).localScale = new Vector3 (1, 1, 1);
		scroll.content = transform.GetChild (4).transform.GetComponent<RectTransform> ();
	}

	/// <summary>
	/// text holds the item id, and its parent is the tile, so children 8 and 10 of that tile are
	/// hidden after purchase. Example: p_Money 500 and itemPrice 300 leave a saved balance of 200;
	/// a balance equal to the price is enough.
	/// </summary>
	public void BuyItemConfirm(Text text){
		AudioSource.PlayClipAtPoint(clipbuy,new Vector3(0,0,0));
		Debug.Log ("Buy this button"+text.text);
		//Read player weapon shoping then check the weapon buy it.

		listBought = datashopv3.ConvertStringToList(PlayerPrefs.GetString ("Player_Shopping"), '.');
		//buy this item
		string idWeapon = text.text.ToString();
		// An id that is already owned only logs and changes nothing.
		if (!datashopv3.CheckExitItem (listBought,idWeapon)) {
			//get my couint
			float couint = PlayerPrefs.GetFloat ("p_Money");
			//get price of weapon can buy
			Items itemFinded = datashopv3.GetByID (int.Parse(idWeapon));
			Debug.Log ("So tien cua minh la "+couint+"/ "+itemFinded.itemPrice+"/id="+idWeapon);
			if(couint>=itemFinded.itemPrice)
			{
				//Add item to bought list
				listBought.Add(idWeapon);
				//Save the bought history list
				PlayerPrefs.SetString("Player_Shopping",datashopv3.ConvertListToString(listBought));
				//CArculator the new couint.
				couint= couint-itemFinded.itemPrice;
				Debug.Log("Mycouint"+couint+""+itemFinded.itemPrice);
				//Insert the new couint to player.
				PlayerPrefs.SetFloat("p_Money",couint);
				//Hide the button
				text.transform.parent.GetChild(8).localScale = new Vector3(0,0,0);
				text.transform.parent.GetChild(10).localScale = new Vector3(0,0,0);
				// AddWeaponUsing runs after p_Money is saved, so the balance labels it refreshes
				// show the reduced amount.
				AddWeaponUsing(itemFinded);
			}
			else
			{
				// Shows the not-enough panel at scale 1; HideNotEnoughtMoney scales it back to
				// zero.
				NotEnoughtMoney.transform.localScale=new Vector3(1,1,1);
				Debug.Log("Khong du tien");
			}
		} else {
			Debug.Log ("you buy this item already... ^^");
		}
	}
	/// <summary>
	/// Same flow as BuyItemConfirm, but against p_Diamond, comparing and subtracting itemDamage. On
	/// success it deactivates children 8, 9 and 10 with SetActive(false) instead of scaling them.
	/// </summary>
	public void BuyItemByDiamon(Text text){
		AudioSource.PlayClipAtPoint(clipbuy,new Vector3(0,0,0));
		Debug.Log ("Buy this button" + text.text);
		//Read player weapon shoping then check the weapon buy it.
		
		listBought = datashopv3.ConvertStringToList (PlayerPrefs.GetString ("Player_Shopping"), '.');
		//buy this item
		string idWeapon = text.text.ToString ();
		if (!datashopv3.CheckExitItem (listBought, idWeapon)) {
			//get my couint
			float couint = PlayerPrefs.GetFloat ("p_Diamond");
			//get price of weapon can buy
			Items itemFinded = datashopv3.GetByID (int.Parse (idWeapon));
			if (couint >= itemFinded.itemDamage) {
				//Add item to bought list
				listBought.Add (idWeapon);
				//Save the bought history list
				PlayerPrefs.SetString ("Player_Shopping", datashopv3.ConvertListToString (listBought));
				//CArculator the new couint.
				couint = couint - itemFinded.itemDamage;
				Debug.Log ("Mycouint" + couint + "" + itemFinded.itemDamage);
				//Insert the new couint to player.
				PlayerPrefs.SetFloat ("p_Diamond", couint);
				//Hide the button
				Debug.Log(text.transform.parent.gameObject.name+"ten sdfs");
				text.transform.parent.GetChild (8).gameObject.SetActive(false);
				text.transform.parent.GetChild (9).gameObject.SetActive(false);
				text.transform.parent.GetChild (10).gameObject.SetActive(false);
				AddWeaponUsing (itemFinded);
			} else {
				NotEnoughtMoney.transform.localScale=new Vector3(1,1,1);
				Debug.Log ("Khong du tien");
			}
		} else {
			Debug.Log ("you buy this item already... ^^");
		}
	}
	public void HideNotEnoughtMoney()
	{
		NotEnoughtMoney.transform.localScale=new Vector3(0,0,0);
	}
	/// <summary>
	/// Saves the id under the slot key for the item's tag and swaps the loadout icon for the first
	/// four tags; Mech only saves its key. Every call, whatever the tag, plays the clip and
	/// refreshes both balance labels.
	/// </summary>
	public void AddWeaponUsing(Items item){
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
		case "Mech":
			PlayerPrefs.SetString("Mech",""+item.itemId);
			break;
		}
		AudioSource.PlayClipAtPoint(clipbuy,new Vector3(0,0,0));
		uiMoney.GetComponentInChildren<Text>().text = PlayerPrefs.GetFloat ("p_Money").ToString();
		uiDiamon.GetComponentInChildren<Text>().text = PlayerPrefs.GetFloat ("p_Diamond").ToString();
	}
	public void Back(){
		// Loads the scene named 2_Menu through the legacy Application.LoadLevel.
		Application.LoadLevel ("2_Menu");
	}
}
