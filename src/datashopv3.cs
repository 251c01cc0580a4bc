/*
 * Holds a fixed, in-memory catalog of shop entries and answers lookups on it, plus small helpers
 * that turn string lists into dot-separated text and back. The static constructor builds every
 * entry once, before any static member is first used, so GetByID and GetByTag never see a partly
 * filled list. Lookups scan the shared list linearly on each call. ConvertListToString and
 * ConvertStringToList can be paired to store a list as one string, and CheckExitItem tests
 * membership in such a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every member is static, so nothing here depends on an instance being attached to a GameObject.
/// </summary>
public class datashopv3 : MonoBehaviour
{
	/// <summary>
	/// Shared by every caller; GetByID and GetByTag read whatever list this field holds at call
	/// time, so replacing or editing it changes all later lookups.
	/// </summary>
	public static List<Items> dataItem;

	/// <summary>
	/// Runs once, before the first access to any static member; an exception thrown here would
	/// leave the type unusable for the rest of the run.
	/// </summary>
	static datashopv3()
	{
		List<Items> itemList = new List<Items>();
		// GetByTag returns matches in the order of these Add calls, since FindAll keeps list
		// order. Each itemId below appears once, so GetByID has a single match for any listed id.
		itemList.Add(new Items(401, "Ame Knife", "WeaPon/american/pistol_knife_heavy/", "american_gun_knife_default", "Weapon/Hover/hover_american_knife", "  Damage high", 0, 30, 90, 5, "weaponanimation", 1f, "Knife", "USA", "Knife", 0f, 0, 1));
		itemList.Add(new Items(402, "Blitzkreig", "WeaPon/German/pistol_knife_heavy/", "german_gun_knife_default", "Weapon/Hover/hover_german_knife", "  Damage high", 3, 30, 90, 5, "weaponanimation", 1f, "Knife", "USA", "Knife", 500f, 0, 1));
		itemList.Add(new Items(403, "Red Taste", "WeaPon/russian/pistol_knife_heavy/", "russian_gun_knife_default", "Weapon/Hover/hover_russian_knife", "  Damage high", 3, 30, 90, 5, "weaponanimation", 1f, "Knife", "USA", "Knife", 700f, 0, 1));		
		itemList.Add(new Items(301, "Pistol", "WeaPon/american/pistol_knife_heavy/", "american_gun_pistol_default", string.Empty, " Magazine 15  Damage medium", 0, 15, 50, 5, "weaponanimation", 1f, "Pistol", "USA", "Pistol", 0f, 0, 1));
		itemList.Add(new Items(303, "Red Pistol", "WeaPon/russian/pistol_knife_heavy/", "russian_gun_pistol_default", string.Empty, " Magazine 18  Damage medium", 1, 18, 50, 5, "weaponanimation", 1f, "Pistol", "USA", "Pistol", 600f, 0, 1));
		itemList.Add(new Items(302, "Ger Pistol", "WeaPon/German/pistol_knife_heavy/", "german_gun_pistol_default", string.Empty, " Magazine 12  Damage high", 5, 12, 50, 5, "weaponanimation", 1f, "xPistol", "USA", "Pistol", 1000f, 0, 1));
		itemList.Add(new Items(1, "SMG", "Weapon/german/subm/", "german_gun_subm_default", "Weapon/Hover/hover_default", " Magazine 32  Damage medium ", 0, 32, 100, 5, "weaponanimation", 0.175f, "SMG", "GER", "SMG", 0f, 0, 1));
		itemList.Add(new Items(506, "Light SMG", "WeaPon/town_people/", "townpp_gun_m3_default", "Weapon/Hover/hover_bloodyhell", " Magazine 35  Damage medium", 2, 35, 90, 5, "weaponanimation", 1f, "Heavy", "USA", "SMG", 550f, 0, 1));
		itemList.Add(new Items(241, "Red Rifle", "Weapon/russian/assault/", "russian_gun_assault_default", "Weapon/Hover/hover_default", " Magazine 20  Damage high", 4, 20, 100, 5, "weaponanimation", 0.5f, "assault", "RUS", "SMG", 800f, 0, 1));
		itemList.Add(new Items(504, "Assault Rilfe", "WeaPon/other/", "american_gun_bar_default", "Weapon/Hover/hover_bloodyhell", " Magazine 45  Damage medium", 5, 45, 100, 5, "weaponanimation", 1f, "Heavy", "USA", "SMG", 1000f, 0, 1));
		itemList.Add(new Items(505, "Med SMG", "WeaPon/other/", "bristish_gun_subm_default", "Weapon/Hover/hover_bloodyhell", " Magazine 40  Damage medium", 4, 40, 100, 5, "weaponanimation", 1f, "Heavy", "USA", "SMG", 900f, 0, 1));
		itemList.Add(new Items(11, "Tac SMG", "Weapon/german/subm/", "german_gun_subm_fromthefuture", "Weapon/Hover/hover_fromthefuture", " Magazine 35  Damage high", 8, 35, 150, 5, "weaponanimation", 0.175f, "xSMG", "GER", "SMG", 1500f, 0, 1));
		itemList.Add(new Items(21, "Thompsons", "Weapon/american/subm/", "american_gun_subm_default", "Weapon/Hover/hover_default", " Magazine 32  Damage medium", 3, 35, 100, 5, "weaponanimation", 0.175f, "SMG", "USA", "SMG", 500f, 0, 1));
		itemList.Add(new Items(31, "Tac Thomp", "Weapon/american/subm/", "american_gun_subm_fromthefuture", "Weapon/Hover/hover_fromthefuture", " Magazine 35  Damage high", 10, 35, 150, 5, "weaponanimation", 0.175f, "xSMG", "USA", "SMG", 1800f, 0, 1));
		itemList.Add(new Items(121, "Ame Sniper", "Weapon/american/sniper/", "american_gun_sniper_default", "Weapon/Hover/hover_default", " Magazine 6   Damage ultimate", 12, 6, 60, 5, "weaponanimation", 1.5f, "xSniper", "USA", "SMG", 2000f, 0, 1));
		itemList.Add(new Items(41, "Red SMG", "Weapon/russian/subm/", "russian_gun_subm_default", "Weapon/Hover/hover_default", " Magazine 40   Damage medium", 8, 40, 150, 5, "weaponanimation", 0.175f, "SMG", "RUS", "SMG", 1500f, 0, 1));
		itemList.Add(new Items(51, "Tac Red", "Weapon/russian/subm/", "russian_gun_subm_fromthefuture", "Weapon/Hover/hover_fromthefuture", " Magazine 45  Damage high", 12, 45, 200, 5, "weaponanimation", 0.175f, "xSMG", "RUS", "SMG", 2000f, 0, 1));
		itemList.Add(new Items(221, "Ame Rifle", "Weapon/american/assault/", "american_gun_assault_default", "Weapon/Hover/hover_default", " Magazine 25  Damage high", 10, 25, 100, 5, "weaponanimation", 0.5f, "assault", "USA", "SMG", 1800f, 0, 1));
		itemList.Add(new Items(231, "Tac Rifle", "Weapon/american/assault/", "american_gun_assault_fromthefuture", "Weapon/Hover/hover_fromthefuture", " Magazine 35   Damage ultimate", 20, 35, 150, 5, "weaponanimation", 0.5f, "xassault", "USA", "SMG", 3000f, 0, 1));
		itemList.Add(new Items(201, "HAR", "Weapon/german/assault/", "german_gun_assault_default", "Weapon/Hover/hover_default", " Magazine 60  Damage ultimate", 22, 60, 300, 5, "weaponanimation", 0.5f, "xSMG", "GER", "SMG", 3500f, 0, 1));
		itemList.Add(new Items(211, "Tac HAR", "Weapon/german/assault/", "german_gun_assault_fromthefuture", "Weapon/Hover/hover_fromthefuture", " Magazine 70   Damage ultimate", 25, 70, 300, 5, "weaponanimation", 0.5f, "xSMG", "GER", "SMG", 3700f, 0, 1));
		itemList.Add(new Items(101, "Ger Sniper", "Weapon/german/sniper/", "german_gun_sniper_default", "Weapon/Hover/hover_default", " Magazine 10   Damage ultimate", 21, 10, 60, 5, "weaponanimation", 1.5f, "Sniper", "GER", "SMG", 3200f, 0, 1));
		itemList.Add(new Items(141, "Red Sniper", "Weapon/russian/sniper/", "russian_gun_sniper_default", "Weapon/Hover/hover_default", " Magazine 14   Damage ultimate", 24, 14, 60, 5, "weaponanimation", 1.5f, "Sniper", "RUS", "SMG", 3800f, 0, 1));
		itemList.Add(new Items(503, "Red MachineGun", "WeaPon/russian/pistol_knife_heavy/", "russian_gun_heavy_default", "Weapon/Hover/hover_bloodyhell", " Magazine 100  Damage medium", 26, 100, 200, 5, "weaponanimation", 1f, "SMG", "USA", "SMG", 3900f, 0, 1));
		itemList.Add(new Items(501, "Ame MachineGun", "WeaPon/american/pistol_knife_heavy/", "american_gun_heavy_default", "Weapon/Hover/hover_bloodyhell", " Magazine 120  Damage medium", 29, 120, 200, 5, "weaponanimation", 1f, "SMG", "USA", "SMG", 4100f, 0, 1));
		itemList.Add(new Items(502, "Ger MachineGun", "WeaPon/German/pistol_knife_heavy/", "german_gun_heavy_default", "Weapon/Hover/hover_bloodyhell", " Magazine 130  Damage high", 35, 130, 200, 5, "weaponanimation", 1f, "SMG", "USA", "SMG", 4500f, 0, 1));
		itemList.Add(new Items(901, "Erwin Freud", "Shop/", "menu_char_selection_01", "Images/icon_character/hover_901", "Health: 900 - Speed: 3.8 - Grenade: 3", 0, 0, 0, 0, "weaponanimation", 1f, "Player", "USA", "Player", 0f, 0, 1));
		itemList.Add(new Items(902, "Venera Jund", "Shop/", "menu_char_selection_02", "Images/icon_character/hover_902", "Health: 800 - Speed: 4.2 - Grenade: 4", 0, 0, 0, 0, "weaponanimation", 1f, "Player", "USA", "Player", 0f, 0, 1));
		itemList.Add(new Items(903, "Willi Kahler", "Shop/", "menu_char_selection_03", "Images/icon_character/hover_903", "Health: 750 - Speed: 4.8 - Grenade: 3", 0, 0, 0, 0, "weaponanimation", 1f, "Player", "USA", "Player", 0f, 0, 1));
		itemList.Add(new Items(904, "Ulfric Maurer", "Shop/", "menu_char_selection_04", "Images/icon_character/hover_904", "Health: 850 - Speed: 4.8 - Grenade: 3", 0, 0, 0, 0, "weaponanimation", 1f, "Player", "USA", "Player", 0f, 0, 1));
		itemList.Add(new Items(905, "Harry Thompson", "Shop/", "menu_char_selection_05", "Images/icon_character/hover_905", "Health: 950 - Speed: 4.0 - Grenade: 5", 12, 0, 0, 0, "weaponanimation", 1f, "Player", "USA", "Player", 2000f, 0, 1));
		itemList.Add(new Items(906, "Jason Willams", "Shop/", "menu_char_selection_06", "Images/icon_character/hover_906", "Health: 1000 - Speed: 4.2 - Grenade: 5", 17, 0, 0, 0, "weaponanimation", 1f, "Player", "USA", "Player", 3000f, 0, 1));
		itemList.Add(new Items(907, "Alexei Belinsky", "Shop/", "menu_char_selection_07", "Images/icon_character/hover_907", "Health: 1200 - Speed: 3.8 - Grenade: 3", 28, 0, 0, 0, "weaponanimation", 1f, "Player", "USA", "Player", 4000f, 0, 1));
		itemList.Add(new Items(1001, "Rookie", "Shop/", "menu_mech_selection_01", "Images/icon_character/hover_mech01", "lvl 0", 0, 0, 0, 0, "weaponanimation", 1f, "Robo", "USA", "Mech", 0f, 0, 1));
		itemList.Add(new Items(1002, "Bulky", "Shop/", "menu_mech_selection_02", "Images/icon_character/hover_mech02", "lvl 16", 1, 0, 0, 0, "weaponanimation", 1f, "Robo", "USA", "Mech", 500f, 0, 1));
		itemList.Add(new Items(1003, "OnFire", "Shop/", "menu_mech_selection_03", "Images/icon_character/hover_mech03", "lvl 15", 2, 0, 0, 0, "weaponanimation", 1f, "Robo", "USA", "Mech", 600f, 0, 1));
		itemList.Add(new Items(1004, "Phantoms", "Shop/", "menu_mech_selection_04", "Images/icon_character/hover_mech04", "lvl 14", 3, 0, 0, 0, "weaponanimation", 1f, "Robo", "USA", "Mech", 700f, 0, 1));
		// Assigned only after all entries are added, so the field goes from null straight to the
		// full list.
		dataItem = itemList;
	}

	/// <summary>
	/// List.Find walks the list from the start and returns the first entry whose itemId equals id,
	/// or the default of Items when none does; for example GetByID(402) gives the second entry, and
	/// GetByID(999) finds nothing.
	/// </summary>
	public static Items GetByID(int id)
	{
		return dataItem.Find(m => m.itemId == id);
	}

	/// <summary>
	/// Uses exact, case-sensitive string comparison via ==, and returns a new list on each call,
	/// empty when nothing matches, so adding to or removing from the result leaves dataItem
	/// unchanged.
	/// </summary>
	public static List<Items> GetByTag(string tag)
	{
		return dataItem.FindAll(m => m.tag == tag);
	}

	/// <summary>
	/// Appends a dot after every element, including the last: ["a", "b"] becomes "a.b." and an
	/// empty list becomes the empty string. A null list throws in the foreach.
	/// </summary>
	public static string ConvertListToString(List<string> list)
	{
		string text = string.Empty;
		foreach (string current in list)
		{
			text = text + current + ".";
		}
		return text;
	}

	/// <summary>
	/// Splits on the single separator character and copies every piece into a new list. Empty
	/// pieces are kept: "a.b." split on '.' gives "a", "b" and "", and an empty input gives a list
	/// holding one empty string. A null stringConvert throws before any split.
	/// </summary>
	public static List<string> ConvertStringToList(string stringConvert, char charactor)
	{
		List<string> list = new List<string>();
		string[] array = stringConvert.Split(new char[]
		{
			charactor
		});
		for (int i = 0; i < array.Length; i++)
		{
			string item = array[i];
			if (item != null)
			{
				list.Add(item);
			}
		}
		return list;
	}

	/// <summary>
	/// Scans the list in order with an exact, case-sensitive comparison, returning true on the
	/// first match and false for an empty list or no match. Run on the output of
	/// ConvertStringToList, a trailing separator adds an empty entry, so checking for "" can return
	/// true.
	/// </summary>
	public static bool CheckExitItem(List<string> list, string itemcheck)
	{
		foreach (string current in list)
		{
			// The == operator on strings compares by value, not reference, so equal text from
			// different sources counts as a match.
			if (current == itemcheck)
			{
				return true;
			}
		}
		return false;
	}
}
