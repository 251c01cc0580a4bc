/*
 * Drives the armory scene, the two item catalogues, the shop's top bar and the quest system
 * through the EngineTest host, then checks what lands in PlayerPrefs and on scene objects. Each
 * test seeds PlayerPrefs first, then loads or builds its objects, then advances frames with Host
 * so that Start and Update have run before the assertions. The armory tests share OpenArmory, Row
 * and Click, which reach a row's buttons by child index. The quest tests share Quests and
 * QuestList, and ListQuest reads from the Achieve instance that Quests creates.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The armory's branches, equipping by click, the catalogues, the shop's top bar and the quests.
public class ShopAndQuestTests : EngineTest
{
	/// <summary>
	/// Registers the scenes, loads the armory scene and runs one frame so the shop's setup has run
	/// before the component is returned. PlayerPrefs must be seeded before this call for the setup
	/// to read them.
	/// </summary>
	static Dataselection OpenArmory()
	{
		Scenes.Register();
		Application.LoadLevel("Shopv3");
		Host.Frame();
		return GameObject.Find("Armory").GetComponent<Dataselection>();
	}

	/// <summary>
	/// Rows are named "Items" plus the item id, so Row(11) finds "Items11".
	/// </summary>
	static Transform Row(int id) { return GameObject.Find("Items" + id).transform; }

	/// <summary>
	/// Invokes the button's onClick listeners directly. In these tests child 8 is the coin buy
	/// button, child 9 the lock and child 10 the gem buy button, whose first child holds the price
	/// text.
	/// </summary>
	static void Click(Transform row, int child) { row.GetChild(child).GetComponent<Button>().onClick.Invoke(); }

	[Fact]
	public void GemPurchaseChargesTheItemDamageAndSwitchesTheRowsPriceAndLockOff()
	{
		// Ten gems against row 11's gem price of 8 leave 2, which the p_Diamond and label
		// assertions below expect.
		PlayerPrefs.SetFloat("p_Diamond", 10);
		Dataselection shop = OpenArmory();
		Transform row = Row(11);
		Assert.Equal("8", row.GetChild(10).GetChild(0).GetComponent<Text>().text);
		Click(row, 10);
		Assert.Equal(2f, PlayerPrefs.GetFloat("p_Diamond"));
		// Buying also equips the item by writing its id to the SMG key.
		Assert.Equal("11", PlayerPrefs.GetString("SMG"));
		Assert.False(row.GetChild(8).gameObject.activeSelf || row.GetChild(9).gameObject.activeSelf || row.GetChild(10).gameObject.activeSelf);
		Assert.Equal("2", shop.uiDiamon.GetComponentInChildren<Text>().text);
	}

	[Fact]
	public void TooFewCoinsOrGemsShowTheNotEnoughPanelAndBuyNothing()
	{
		// No gems are seeded, so row 11's gem button must fail as well as row 31's coin button.
		PlayerPrefs.SetFloat("p_Money", 100);
		Dataselection shop = OpenArmory();
		string bought = PlayerPrefs.GetString("Player_Shopping");
		Click(Row(31), 8);
		// The not-enough panel is shown by scaling it to one and hidden by scaling it to zero.
		Assert.Equal(Vector3.one, shop.NotEnoughtMoney.transform.localScale);
		shop.HideNotEnoughtMoney();
		Assert.Equal(Vector3.zero, shop.NotEnoughtMoney.transform.localScale);
		Click(Row(11), 10);
		Assert.Equal(Vector3.one, shop.NotEnoughtMoney.transform.localScale);
		// A failed purchase leaves the coins, the bought list and the equipped SMG id untouched.
		Assert.Equal(100f, PlayerPrefs.GetFloat("p_Money"));
		Assert.Equal(bought, PlayerPrefs.GetString("Player_Shopping"));
		Assert.Equal("001", PlayerPrefs.GetString("SMG"));
	}

	[Fact]
	public void AnItemAlreadyOwnedIsNotChargedAgain()
	{
		PlayerPrefs.SetFloat("p_Money", 2000);
		OpenArmory();
		Click(Row(21), 8);
		Click(Row(21), 8);
		// 2000 - 1500 shows one charge of 500; the second click on the now-owned row costs
		// nothing.
		Assert.Equal(1500f, PlayerPrefs.GetFloat("p_Money"));
	}

	[Fact]
	public void StarterIdsAreAddedOnlyWhenFewerThanTwoAreSaved()
	{
		OpenArmory();
		// With nothing saved, opening the armory writes the starter ids as a dot-separated list.
		Assert.Equal(".901.1.1001.301.401.", PlayerPrefs.GetString("Player_Shopping"));
		Host.Reset();
		// Two ids are already saved here, so no starter ids are added.
		PlayerPrefs.SetString("Player_Shopping", "21.31.");
		OpenArmory();
		Assert.Equal("21.31.", PlayerPrefs.GetString("Player_Shopping"));
		// The owned row's buy button is scaled to zero, while row 1, not in the saved list, keeps
		// its button.
		Assert.Equal(Vector3.zero, Row(21).GetChild(8).localScale);
		Assert.Equal(Vector3.one, Row(1).GetChild(8).localScale);
	}

	[Fact]
	public void ARowsLockIsHiddenOnlyOnceTheSavedLevelReachesItsUnlockLevel()
	{
		// At a saved level of "-1" row 21's lock stays shown; at "0" it is hidden.
		PlayerPrefs.SetString("Level", "-1");
		OpenArmory();
		Assert.Equal(Vector3.one, Row(21).GetChild(9).localScale);
		Host.Reset();
		PlayerPrefs.SetString("Level", "0");
		OpenArmory();
		Assert.Equal(Vector3.zero, Row(21).GetChild(9).localScale);
	}

	[Fact]
	public void EachTabShowsItsOwnContainerAndBackLoadsTheMenu()
	{
		Dataselection shop = OpenArmory();
		shop.Pistol();
		// Only the third of the five containers is at full scale after Pistol, and the scroll view
		// now scrolls that container.
		Assert.Equal(new[] { 0f, 0f, 1f, 0f, 0f }, Enumerable.Range(0, 5).Select(i => shop.transform.GetChild(i).localScale.x));
		Assert.Same(shop.pistal.transform, shop.scroll.content);
		Assert.Equal("Items303", shop.pistal.transform.GetChild(1).name);
		shop.Charactorselect();
		Assert.Equal(new[] { 1f, 0f, 0f, 0f, 0f }, Enumerable.Range(0, 5).Select(i => shop.transform.GetChild(i).localScale.x));
		shop.Back();
		// Back leaves the armory for the "2_Menu" scene.
		Assert.Equal("2_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PressingABoughtRowEquipsItsItemAndAnUnboughtRowChangesNothing()
	{
		// The saved list owns 303 but not 302, and the equipped pistol starts as "301".
		PlayerPrefs.SetString("Player_Shopping", "901.1.303.");
		Dataselection shop = OpenArmory();
		// The pistol slot's image is the first child of the third entry in the equipped-items
		// panel.
		Image pistolSlot = shop.listItemOfPlayer.transform.GetChild(2).GetChild(0).GetComponent<Image>();
		Assert.Equal("american_gun_pistol_default", pistolSlot.sprite.name);
		shop.Pistol();
		Host.PointerDown(Row(302).gameObject);
		// Pressing the unowned row 302 leaves the Pistol key at "301".
		Assert.Equal("301", PlayerPrefs.GetString("Pistol"));
		Host.PointerDown(Row(303).gameObject);
		Assert.Equal("303", PlayerPrefs.GetString("Pistol"));
		// Equipping 303 also swaps the slot sprite.
		Assert.Equal("russian_gun_pistol_default", pistolSlot.sprite.name);
	}

	[Fact]
	public void Datashopv3LooksItemsUpByIdAndExactTagAndConvertsSavedLists()
	{
		Assert.Equal("Thompsons", datashopv3.GetByID(21).itemName);
		// An unknown id gives null rather than throwing.
		Assert.Null(datashopv3.GetByID(999));
		// Tag lookup keeps catalogue order and is case-sensitive, so "pistol" matches nothing.
		Assert.Equal(new[] { 301, 303, 302 }, datashopv3.GetByTag("Pistol").Select(i => i.itemId));
		Assert.Empty(datashopv3.GetByTag("pistol"));
		Assert.Equal("401.902.", datashopv3.ConvertListToString(new List<string> { "401", "902" }));
		// Every entry is followed by a dot, so splitting the joined string yields a trailing empty
		// entry.
		Assert.Equal(new[] { "401", "902", "" }, datashopv3.ConvertStringToList("401.902.", '.'));
		Assert.True(datashopv3.CheckExitItem(new List<string> { "401", "902" }, "902"));
		// CheckExitItem compares whole entries, so "40" does not match "401".
		Assert.False(datashopv3.CheckExitItem(new List<string> { "401" }, "40"));
	}

	[Fact]
	public void DataShopFindsTheFirstMatchAndReadsCountryZeroAsAnyCountry()
	{
		Assert.Equal(0, DataShop.GetByID(1).itemCountry);
		Assert.Equal(441, DataShop.GetByID(10).itemCountry);
		// Country and type lookups return the first matching item: country 0 gives item 1, and 441
		// gives item 10.
		Assert.Equal(1, DataShop.GetByCountryAndType(0, "SMG").itemId);
		Assert.Equal(10, DataShop.GetByCountryAndType(441, "SMG").itemId);
		Assert.Null(DataShop.GetByCountryAndType(441, "xSMG"));
		// Type lookup ignores surrounding spaces but not case.
		Assert.Equal(DataShop.GetByType("SMG").Count, DataShop.GetByType(" SMG ").Count);
		Assert.Empty(DataShop.GetByType("smg"));
		Assert.All(DataShop.GetByTypeAndCountry("SMG", "SMG"), i => Assert.Equal("SMG", i.category));
		Assert.Equal("a.b.", DataShop.ConvertListToString(new List<string> { "a", "b" }));
		Assert.Equal(new[] { "a", "b", "" }, DataShop.ConvertStringToList("a.b.", '.'));
		Assert.False(DataShop.CheckExitItem(new List<string>(), "a"));
	}

	/// <summary>
	/// Creates the objects Top_Shop looks up by name before adding it: Successful_IAP and the two
	/// panels with Animation. It then wires the buttons and texts and runs one frame.
	/// </summary>
	static Top_Shop TopBar()
	{
		Make("Successful_IAP");
		Make("Remove_Ads_Panel", null, typeof(Animation));
		Make("Panel_IAP_Shop", null, typeof(Animation));
		Top_Shop bar = Make("Top").AddComponent<Top_Shop>();
		bar.btn_remove_ads = Part<Button>("remove");
		bar.btn_buy_diamond = Part<Button>("diamond");
		bar.txt_money = Part<Text>("money");
		bar.txt_diamond = Part<Text>("diamonds");
		Host.Frame();
		return bar;
	}

	[Fact]
	public void TopBarSeedsMissingKeysShowsTheBalancesAndFollowsTheDiamonds()
	{
		PlayerPrefs.SetFloat("p_Money", 700);
		Top_Shop bar = TopBar();
		// Start creates p_Diamond and p_remove_ads when they are missing.
		Assert.True(PlayerPrefs.HasKey("p_Diamond") && PlayerPrefs.HasKey("p_remove_ads"));
		Assert.Equal("700", bar.txt_money.text);
		Assert.Equal("0", bar.txt_diamond.text);
		PlayerPrefs.SetFloat("p_Diamond", 12);
		PlayerPrefs.SetFloat("p_Money", 5);
		Host.Frame();
		Assert.Equal("12", bar.txt_diamond.text);
		// The diamond label follows PlayerPrefs every frame, but the money label keeps the value
		// read at start.
		Assert.Equal("700", bar.txt_money.text);
	}

	[Fact]
	public void RemoveAdsOffersItsPanelUntilAdsAreRemovedAndBuyDiamondOpensTheShop()
	{
		Top_Shop bar = TopBar();
		bar.btn_remove_ads.onClick.Invoke();
		// While p_remove_ads is unset, the remove button plays the panel's "remove_ads_in" clip.
		Assert.Equal(new[] { "remove_ads_in" }, Host.Played(GameObject.Find("Remove_Ads_Panel").animation));
		bar.btn_buy_diamond.onClick.Invoke();
		Assert.Equal(new[] { "IAP_panel_in" }, Host.Played(GameObject.Find("Panel_IAP_Shop").animation));

		GameObject done = GameObject.Find("Successful_IAP");
		done.transform.localScale = Vector3.zero;
		// Once ads are removed, the button shows Successful_IAP at scale one instead, and no
		// second clip is played.
		PlayerPrefs.SetInt("p_remove_ads", 1);
		bar.btn_remove_ads.onClick.Invoke();
		Assert.Equal(Vector3.one, done.transform.localScale);
		Assert.Single(Host.Played(GameObject.Find("Remove_Ads_Panel").animation));

		btn_OK_succefull ok = done.AddComponent<btn_OK_succefull>();
		ok.btn_OK = Part<Button>("ok");
		Host.Frame();
		ok.btn_OK.onClick.Invoke();
		// The OK button hides the success panel by scaling it to zero.
		Assert.Equal(Vector3.zero, done.transform.localScale);
	}

	/// <summary>
	/// The Achieve component created here is the one later reached through Achieve.Instance.
	/// </summary>
	static Achieve Quests()
	{
		return Make("Achieve").AddComponent<Achieve>();
	}

	[Fact]
	public void QuestsAreDefinedLoadedFromSavesAndPromotedWhenDone()
	{
		// A saved value of 100 for Enemy4 makes that quest finished on load, with reward state 1,
		// which is also written back as "1".
		PlayerPrefs.SetString("Enemy4value", "100");
		PlayerPrefs.SetString("Monster_03", "True");
		Achieve quests = Quests();
		Host.Frame();
		Assert.Equal(29, quests.mProps.Count);
		Assert.Equal(1, quests.mProps["Enemy4"].mReward);
		Assert.Equal("1", PlayerPrefs.GetString("Enemy4reward"));
		Assert.True(quests.mProps["Monster_03"].mIsActive);

		// The quest is finished in memory, and loading the GameStart1 level promotes it to reward
		// 1, leaving two quests counted.
		quests.mProps["Monster_03"].mValue = 100;
		Application.LoadLevel("GameStart1");
		Assert.Equal(1, quests.mProps["Monster_03"].mReward);
		Assert.Equal(2, quests.CountQuest());
	}

	[Fact]
	public void ProcessQuestCountsOnlyIntoAnActiveUnfinishedQuest()
	{
		Achieve quests = Quests();
		Host.Frame();
		quests.ProcessQuest("Enemy4", 1);
		// Progress is saved as text under the quest key plus "value", but one kill does not finish
		// Enemy4.
		Assert.Equal("1", PlayerPrefs.GetString("Enemy4value"));
		Assert.Equal(0, quests.mProps["Enemy4"].mReward);
		quests.ProcessQuest("enemy1", 1);
		Assert.Equal(0, quests.mProps["enemy1"].mReward);
		quests.mProps["enemy1"].mValue = 99;
		// From 99, the first call reaches 100 and finishes the quest; the second adds nothing, so
		// the value stays capped at 100.
		quests.ProcessQuest("enemy1", 1);
		quests.ProcessQuest("enemy1", 1);
		Assert.Equal(100, quests.mProps["enemy1"].mValue);
		Assert.Equal(1, quests.mProps["enemy1"].mReward);
		// Monster_03 is not active here, so its count stays 0.
		quests.ProcessQuest("Monster_03", 1);
		Assert.Equal(0, quests.mProps["Monster_03"].mValue);
		quests.ReWard("enemy1");
		// The claim takes effect after about one second: enemy1 moves to reward 2 and becomes
		// inactive.
		Host.Run(1.1f);
		Assert.Equal(1, quests.mProps["Enemy4"].mValue);
		Assert.Equal(2, quests.mProps["enemy1"].mReward);
		Assert.False(quests.mProps["enemy1"].mIsActive);
	}

	/// <summary>
	/// Builds three rows whose children sit at the indexes the list reads. These are: 0 slider, 1
	/// icon, 2 description, 3 frame, 4 and 5 rewards each holding an icon and a text, and 6 the
	/// quest key.
	/// </summary>
	static ListQuest QuestList()
	{
		ListQuest list = Make("List").AddComponent<ListQuest>();
		for (int i = 0; i < 3; i++)
		{
			GameObject row = Make("Row" + i, list.gameObject);
			Part<Slider>("Slider", row);
			Part<Image>("Icon", row);
			Part<Text>("Description", row);
			Make("Frame", row);
			for (int j = 4; j < 6; j++)
			{
				GameObject reward = Make("Reward" + j, row);
				Make("Icon", reward);
				Part<Text>("Diamonds", reward);
			}
			Part<Text>("Key", row);
		}
		list.txt_money = Part<Text>("money");
		list.txt_diamond = Part<Text>("diamond");
		return list;
	}

	static string RowText(ListQuest list, int row, int child) { return list.transform.GetChild(row).GetChild(child).GetComponent<Text>().text; }

	[Fact]
	public void TheListShowsActiveQuestsAndClaimingPaysActivatesTheNextAndRebuilds()
	{
		PlayerPrefs.SetString("enemy1value", "100");
		PlayerPrefs.SetFloat("p_Diamond", 10);
		Quests();
		ListQuest list = QuestList();
		Host.Frame();
		// enemy1 is seeded at 100, so its row reads full progress, its slider tops out at 100 and
		// only its second reward slot is shown.
		Assert.Equal("Kill 100 Purple Infection [100/100]", RowText(list, 0, 2));
		Assert.Equal("enemy1", RowText(list, 0, 6));
		Assert.Equal("icon_monster_tim", list.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite.name);
		Assert.Equal(100f, list.transform.GetChild(0).GetChild(0).GetComponent<Slider>().maxValue);
		Assert.Equal("1", list.transform.GetChild(0).GetChild(5).GetChild(1).GetComponent<Text>().text);
		Assert.Equal(new[] { 1f, 0f, 0f }, Enumerable.Range(0, 3).Select(i => list.transform.GetChild(i).GetChild(5).localScale.x));
		Assert.Equal(1, Achieve.Instance.CountQuest());

		// The claim is identified by the key text in child 6 of the row.
		list.ClarmReward(list.transform.GetChild(0).GetChild(6).GetComponent<Text>());

		// The one-diamond reward makes 10 + 1 = 11, both in PlayerPrefs and on the label.
		Assert.Equal(11f, PlayerPrefs.GetFloat("p_Diamond"));
		Assert.Equal("11", list.txt_diamond.text);
		Assert.Equal("2", PlayerPrefs.GetString("enemy1reward"));
		Assert.Equal("True", PlayerPrefs.GetString("Monster_03"));
		// Claiming activates Monster_03 and rebuilds the rows with the remaining active quests in
		// this order.
		Assert.Equal(new[] { "Monster_02", "Enemy4", "Monster_03" }, Enumerable.Range(0, 3).Select(i => RowText(list, i, 6)));
		Assert.Equal(0, Achieve.Instance.CountQuest());
	}

	[Fact]
	public void RowsWithoutAnActiveQuestAreHidden()
	{
		// With Monster_02 and Enemy4 saved as inactive, only the first row keeps full scale.
		PlayerPrefs.SetString("Monster_02", "False");
		PlayerPrefs.SetString("Enemy4", "False");
		Quests();
		ListQuest list = QuestList();
		Host.Frame();
		Assert.Equal(new[] { 1f, 0f, 0f }, Enumerable.Range(0, 3).Select(i => list.transform.GetChild(i).localScale.x));
	}
}
