/*
 * Main menu that wires its five buttons in Start. Armory and quest load the Shopv3 and Quest
 * scenes, rate and more-games open store links, and quit disconnects the legacy network before
 * closing.
 */
using UnityEngine;
using UnityEngine.UI;
public class Main_menu : MonoBehaviour {
	public Button btn_amory;
	public Button btn_quest;
	public Button btn_quit;
	public Button btn_rate;
	public Button btn_more_game;
	// Use this for initialization
	void Start () {
		btn_amory.onClick.AddListener(BtnAmory_Click);
		btn_quest.onClick.AddListener(BtnQuest_Click);
		btn_quit.onClick.AddListener(BtnQuit_Click);
		btn_rate.onClick.AddListener(BtnRate_Click);
		btn_more_game.onClick.AddListener(BtnMoreGame_Click);
	}
	void BtnAmory_Click()
	{
		Application.LoadLevel("Shopv3");
	}
	void BtnQuest_Click()
	{
		Application.LoadLevel("Quest");
	}
	void BtnQuit_Click()
	{
		// Network.Disconnect takes its argument as a timeout in milliseconds.
		Network.Disconnect(100);
		Application.Quit();
	}
	void BtnRate_Click()
	{
		Application.OpenURL ("market://details?id=com.garnovio.SpecialCombatSquad1");
	}
	void BtnMoreGame_Click()
	{
		Application.OpenURL ("market://search?q=garnovio");
	}
	
}
