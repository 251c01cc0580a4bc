// The scenes "2_Menu" and "Shopv3" as the engine would load them from the scene files: the
// objects, the project's components and their inspector fields, and the buttons' wiring.
// Each scene is built inactive and then switched on, so inspector fields are set before Awake.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		Host.Scene("2_Menu", Menu);
		Host.Scene("Shopv3", Shop);
	}

	public static GameObject Make(string name, Transform parent, params Type[] parts)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		foreach (Type part in parts)
			go.AddComponent(part);
		return go;
	}

	static T Part<T>(string name, Transform parent) where T : Component
	{
		return Make(name, parent, typeof(T)).GetComponent<T>();
	}

	static void Menu()
	{
		GameObject root = Make("Main_menu", null);
		root.SetActive(false);
		Main_menu menu = root.AddComponent<Main_menu>();
		menu.btn_amory = Part<Button>("btn_amory", root.transform);
		menu.btn_quest = Part<Button>("btn_quest", root.transform);
		menu.btn_quit = Part<Button>("btn_quit", root.transform);
		menu.btn_rate = Part<Button>("btn_rate", root.transform);
		menu.btn_more_game = Part<Button>("btn_more_game", root.transform);
		root.SetActive(true);
	}

	// A shop row: 3 icon, 4 name, 5 description, 6 id, 7 unlock level, 8 coin price button,
	// 9 lock, 10 gem price button; 0 to 2 are its frame.
	static GameObject Row(Transform tab, Dataselection shop)
	{
		GameObject row = Make("Items", tab);
		for (int i = 0; i < 3; i++)
			Make("Frame" + i, row.transform);
		Part<Image>("Icon", row.transform);
		Part<Text>("Name", row.transform);
		Part<Text>("Description", row.transform);
		Text id = Part<Text>("Id", row.transform);
		Part<Text>("Level", row.transform);
		Button coins = Part<Button>("BuyCoins", row.transform);
		Part<Text>("Price", coins.transform);
		Make("Lock", row.transform);
		Button gems = Part<Button>("BuyGems", row.transform);
		Part<Text>("Price", gems.transform);
		coins.onClick.AddListener(() => shop.BuyItemConfirm(id));
		gems.onClick.AddListener(() => shop.BuyItemByDiamon(id));
		row.AddComponent<ClickItemUsing>().listItemOfPlayer = shop.listItemOfPlayer;
		return row;
	}

	static void Shop()
	{
		GameObject root = Make("Armory", null, typeof(ScrollRect));
		root.SetActive(false);
		GameObject[] tabs = new[] { "Player", "SMG", "Pistol", "Knife", "Mech" }
			.Select(tag => Make(tag, root.transform, typeof(RectTransform))).ToArray();
		Dataselection shop = root.AddComponent<Dataselection>();
		shop.Charactor = tabs[0];
		shop.Weapon = tabs[1];
		shop.pistal = tabs[2];
		shop.knife = tabs[3];
		shop.mech = tabs[4];
		shop.listItemOfPlayer = Make("ListItemOfPlayer", root.transform);
		foreach (string slot in new[] { "Character", "SMG", "Pistol", "Knife" })
			Part<Image>("Icon", Make(slot, shop.listItemOfPlayer.transform).transform);
		shop.uiMoney = Make("Money", root.transform);
		Part<Text>("Value", shop.uiMoney.transform);
		shop.uiDiamon = Make("Diamond", root.transform);
		Part<Text>("Value", shop.uiDiamon.transform);
		shop.NotEnoughtMoney = Make("NotEnoughtMoney", root.transform);
		shop.NotEnoughtMoney.transform.localScale = Vector3.zero;
		shop.clipbuy = Host.Asset<AudioClip>("buy");
		for (int i = 0; i < tabs.Length; i++)
			foreach (Items item in datashopv3.GetByTag(tabs[i].name))
				Row(tabs[i].transform, shop);
		root.SetActive(true);
	}
}
