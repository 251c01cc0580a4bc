// Starts at the main menu, opens the armory and buys the SMG rows whose ids are given:
//   dotnet run --project example -- <coins> <id> [<id> ...]
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		// With no coins argument it prints the usage and exits with code 2; ids are optional, so a
		// single argument only lists the rows.
		if (args.Length < 1)
		{
			Console.WriteLine("usage: dotnet run --project example -- <coins> <id> [<id> ...]");
			return 2;
		}
		Host.Reset();
		Scenes.Register();
		Application.LoadLevel("2_Menu");
		Host.Frame();
		Console.WriteLine("scene: " + Application.loadedLevelName);
		// The first argument is parsed with the invariant culture, so "12.5" reads the same in any
		// locale, and is stored as the balance before the armory opens.
		PlayerPrefs.SetFloat("p_Money", float.Parse(args[0], CultureInfo.InvariantCulture));
		GameObject.Find("Main_menu").GetComponent<Main_menu>().btn_amory.onClick.Invoke();
		Host.Frame();
		Console.WriteLine("scene: " + Application.loadedLevelName);
		Dataselection shop = GameObject.Find("Armory").GetComponent<Dataselection>();
		Console.WriteLine("SMG rows:");
		// Each SMG row prints child 6 (id), child 4 (name) and the text under child 8 (coin
		// price), following the row layout built in Scenes.
		foreach (Transform row in shop.Weapon.transform)
			Console.WriteLine("  " + row.GetChild(6).GetComponent<Text>().text + "  " + row.GetChild(4).GetComponent<Text>().text
				+ "  " + row.GetChild(8).GetChild(0).GetComponent<Text>().text + " coins");
		for (int i = 1; i < args.Length; i++)
		{
			// Rows are found by name, "Items" plus the id, so id 3 looks for Items3.
			GameObject row = GameObject.Find("Items" + args[i]);
			if (row == null)
			{
				Console.WriteLine("no row for id " + args[i]);
				continue;
			}
			float before = PlayerPrefs.GetFloat("p_Money");
			row.transform.GetChild(8).GetComponent<Button>().onClick.Invoke();
			// A NotEnoughtMoney panel with a positive x scale counts as shown; Scenes starts it at
			// zero scale.
			Console.WriteLine("buy " + args[i] + ": coins " + before + " -> " + PlayerPrefs.GetFloat("p_Money")
				+ (shop.NotEnoughtMoney.transform.localScale.x > 0 ? " (not enough coins)" : ""));
			shop.HideNotEnoughtMoney();
		}
		Console.WriteLine("bought: " + PlayerPrefs.GetString("Player_Shopping"));
		return 0;
	}
}
