/*
 * Loads the menu scene through the host, steps one frame so the scene's objects start, and then
 * invokes the menu and shop button listeners directly instead of through input. Results are read
 * back from the loaded level name, stored player prefs and the shop's visible labels and scales.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu and the armory through the stand-in, as the example drives them.
public class MenuAndArmoryTests : EngineTest
{
	/// <summary>
	/// The coin balance is stored after the menu frame but before the armory button is pressed. The
	/// test then expects the armory's money label to read that balance as soon as the scene opens.
	/// </summary>
	Dataselection OpenArmory(float coins)
	{
		Scenes.Register();
		Application.LoadLevel("2_Menu");
		Host.Frame();
		PlayerPrefs.SetFloat("p_Money", coins);
		GameObject.Find("Main_menu").GetComponent<Main_menu>().btn_amory.onClick.Invoke();
		Host.Frame();
		return GameObject.Find("Armory").GetComponent<Dataselection>();
	}

	[Fact]
	public void MainMenuArmoryAndQuestButtonsLoadTheirScenes()
	{
		Scenes.Register();
		Application.LoadLevel("2_Menu");
		Host.Frame();
		Main_menu menu = GameObject.Find("Main_menu").GetComponent<Main_menu>();
		menu.btn_quest.onClick.Invoke();
		Assert.Equal("Quest", Application.loadedLevelName);
		Application.LoadLevel("2_Menu");
		Host.Frame();
		GameObject.Find("Main_menu").GetComponent<Main_menu>().btn_amory.onClick.Invoke();
		Assert.Equal("Shopv3", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Armory"));
	}

	[Fact]
	public void BuyingWithCoinsChargesTheRowEquipsTheItemAndHidesItsPrice()
	{
		Dataselection shop = OpenArmory(2000);
		Assert.Equal("2000", shop.uiMoney.GetComponentInChildren<Text>().text);
		Transform row = GameObject.Find("Items21").transform;
		Assert.Equal("Thompsons", row.GetChild(4).GetComponent<Text>().text);
		Assert.Equal("500", row.GetChild(8).GetChild(0).GetComponent<Text>().text);

		// Row Items21 shows Thompsons priced 500 on the button at child 8. Starting from 2000, the
		// click leaves 2000 - 500 = 1500 and records 21 in both Player_Shopping and SMG. It also
		// scales that price button to zero.
		row.GetChild(8).GetComponent<Button>().onClick.Invoke();

		Assert.Equal(1500f, PlayerPrefs.GetFloat("p_Money"));
		Assert.Contains(".21.", PlayerPrefs.GetString("Player_Shopping"));
		Assert.Equal("21", PlayerPrefs.GetString("SMG"));
		Assert.Equal(Vector3.zero, row.GetChild(8).localScale);
		Assert.Equal("1500", shop.uiMoney.GetComponentInChildren<Text>().text);
	}
}
