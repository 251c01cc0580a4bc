/*
 * Runs the end-of-level screen. Start wires the three buttons, marks the current MadLevel as
 * completed, reveals the button panel after six seconds and shows a banner ad. The ad lives in
 * static fields, so it is built once and reused by later end screens. NextSence picks the level
 * that follows the current one and hands the load to NetworkConnection, or ends the session. Each
 * button handler first toggles the ad's visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using Reign;
using System.Collections.Generic;
public class ButtonEndGame : MonoBehaviour {
	private NetworkConnection networkconnection;
	private int level_current;
	private bool isDie = false;

	public Button btn_next;
	public Button btn_shop;
	public Button btn_main_menu;
	GameObject BtnPanel;
	/// <summary>
	/// Static state outlives scene loads: created records that an ad build was attempted, and ad
	/// holds the result for every later instance.
	/// </summary>
	static ButtonEndGame singleton;
	static bool created = false;
	static Ad ad;
	static Dictionary<string, int> ne;

	// Use this for initialization
	void Start () {
		// The next button calls NextSence on this machine only; InvokeNextSence is the route that
		// runs it on every peer.
		btn_next.onClick.AddListener(NextSence);
		btn_shop.onClick.AddListener(BtnShop_Click);
		btn_main_menu.onClick.AddListener(BtnMainMenu_Click);

		BtnPanel = GameObject.Find ("BtnPanel");
		MadLevelManager.MadLevelProfile.SetCompleted (MadLevelManager.MadLevel.currentLevelName, true);
		networkconnection = GameObject.Find ("Network").GetComponent<NetworkConnection>();
		// On the server, buffered RPCs for this network view are cleared so that clients joining
		// later do not replay them.
		if (Network.isServer) {
			Network.RemoveRPCs(networkView.viewID);
		}
		// Show_Btn plays the panel's EndGameShow animation after this delay in seconds.
		Invoke ("Show_Btn", 6);

		// ---------------------------------------------------------------------------------------
		singleton = this;
		// Later end screens reuse the existing ad and make it visible again. If the first build
		// was skipped, ad stays null and nothing is shown.
		if (created == true) {
			if (ad != null) {
				ad.Visible = true;
			}
		} else {
			// created is set before the purchase check, so an ad build is attempted at most once
			// per session even when the flag below blocks it.
			created = true;
			AdDesc add = new AdDesc ();
			add.Testing = false;
			add.Visible = true;
			add.EventCallback = eventCallback;
			add.UnityUI_AdMaxWidth = 0.3f;
			add.UnityUI_AdMaxHeight = 0.15f;
			add.UseClassicGUI = false;
			add.GUIOverrideEnabled = false;
			add.UnityUI_SortIndex = 1000;
			add.Editor_AdAPI = AdAPIs.EditorTestAd;
			add.Editor_AdGravity = AdGravity.BottomCenter;
			add.Editor_AdScale = 2.0f;
			add.Editor_MillennialMediaAdvertising_APID = "";
			add.Editor_MillennialMediaAdvertising_AdGravity = AdGravity.BottomCenter;
			add.WinRT_AdAPI = AdAPIs.MicrosoftAdvertising;
			add.WinRT_MicrosoftAdvertising_ApplicationID = "";
			add.WinRT_MicrosoftAdvertising_UnitID = "";
			add.WinRT_MicrosoftAdvertising_AdGravity = AdGravity.BottomCenter;
			add.WinRT_MicrosoftAdvertising_AdSize = WinRT_MicrosoftAdvertising_AdSize.Box;
			add.WP8_AdAPI = AdAPIs.MicrosoftAdvertising;
			add.WP8_MicrosoftAdvertising_ApplicationID = "";
			add.WP8_MicrosoftAdvertising_UnitID = "";
			add.WP8_MicrosoftAdvertising_AdGravity = AdGravity.BottomCenter;
			add.WP8_MicrosoftAdvertising_AdSize = WP8_MicrosoftAdvertising_AdSize._300x50;
			add.WP8_AdMob_UnitID = "";
			add.WP8_AdMob_AdGravity = AdGravity.BottomCenter;
			add.WP8_AdMob_AdSize = WP8_AdMob_AdSize.Banner;
			add.BB10_AdAPI = AdAPIs.BlackBerryAdvertising;
			add.BB10_BlackBerryAdvertising_ZoneID = "";
			add.BB10_BlackBerryAdvertising_AdGravity = AdGravity.BottomCenter;
			add.BB10_BlackBerryAdvertising_AdSize = BB10_BlackBerryAdvertising_AdSize._320x50;
			add.BB10_MillennialMediaAdvertising_APID = "";
			add.BB10_MillennialMediaAdvertising_AdGravity = AdGravity.BottomCenter;
			add.BB10_AdScale = 2.0f;
			add.iOS_AdAPI = AdAPIs.AdMob;
			add.iOS_iAd_AdGravity = AdGravity.BottomCenter;
			add.iOS_AdMob_AdGravity = AdGravity.BottomCenter;
			add.iOS_AdMob_UnitID = "";
			add.iOS_AdMob_AdSize = iOS_AdMob_AdSize.Banner;
			add.Android_AdAPI = AdAPIs.AdMob;
			add.Android_AdMob_UnitID = "YOUR_ADMOB_UNIT_ID";
			add.Android_AdMob_AdGravity = AdGravity.BottomCenter;
			add.Android_AdMob_AdSize = Android_AdMob_AdSize.Banner;
			add.Android_AmazonAds_ApplicationKey = "";
			add.Android_AmazonAds_AdSize = Android_AmazonAds_AdSize._728x90;
			add.Android_AmazonAds_AdGravity = AdGravity.BottomCenter;
			// GetInt returns 0 when the key was never saved, so ads are created unless
			// p_remove_ads holds a nonzero value.
			if (PlayerPrefs.GetInt ("p_remove_ads") == 0) {
				ad = AdManager.CreateAd (add, adCreatedCallback);
			}
		} 

	}
	/// <summary>
	/// Shows the button.
	/// </summary>
	void Show_Btn()
	{
		BtnPanel.animation.Play ("EndGameShow");
	}
	void InvokeNextSence()
	{
		// RPCMode.All runs NextSence on the sender too, so every peer advances together.
		networkView.RPC ("NextSence", RPCMode.All);
	}
	private void BtnShop_Click(){
		// Start leaves the ad visible, so this toggle normally hides it before the scene changes;
		// the main menu handler does the same.
		visibilityClicked();
		Application.LoadLevel ("shopv3");
	}
	private void BtnMainMenu_Click(){
		visibilityClicked();
		Application.LoadLevel ("2_Menu");
	}

	/// <summary>
	/// Chooses the scene that follows MadLevel.currentLevelName, writes it back as the new current
	/// name, then asks NetworkConnection to load it.
	/// </summary>
	[RPC]
	void NextSence(){
		visibilityClicked();
		// When isDie is true, this skips level progression and only disconnects.
		if(isDie){
			networkconnection.Disconnect(300);
		}else{
			level_current = StaticLevel.numberLevel;
		Debug.Log("level hien tai la" + MadLevelManager.MadLevel.currentLevelName);
		// Example: from "GameStart3" the name becomes "GameStart4" and that scene is requested. A
		// name not listed here matches no case, so nothing loads.
		switch (MadLevelManager.MadLevel.currentLevelName) {
		case "GameStart1":
			MadLevelManager.MadLevel.currentLevelName = "GameStart2";
			networkconnection.NextSence ("GameStart2");
			break;
		case "GameStart2":
			MadLevelManager.MadLevel.currentLevelName = "GameStart3";
			networkconnection.NextSence ("GameStart3");
			break;
		case "GameStart3":
			MadLevelManager.MadLevel.currentLevelName = "GameStart4";
			networkconnection.NextSence ("GameStart4");
			break;
		case "GameStart4":
			MadLevelManager.MadLevel.currentLevelName = "GameStart5";
			networkconnection.NextSence ("GameStart5");
			break;
		case "GameStart5":
			MadLevelManager.MadLevel.currentLevelName = "GameStart6";
			networkconnection.NextSence ("GameStart6");
			break;
		case "GameStart6":
			MadLevelManager.MadLevel.currentLevelName = "GameStart7";
			networkconnection.NextSence ("GameStart7");
			break;
		case "GameStart7":
			MadLevelManager.MadLevel.currentLevelName = "GameStart8";
			networkconnection.NextSence ("GameStart8");
			break;
		case "GameStart8":
			MadLevelManager.MadLevel.currentLevelName = "GameStart9";
			networkconnection.NextSence ("GameStart9");
			break;
		case "GameStart9":
			MadLevelManager.MadLevel.currentLevelName = "GameStart10";
			networkconnection.NextSence ("GameStart10");
			break;
		// The GameStart chain loops, so the tenth level leads back to the first.
		case "GameStart10":
			MadLevelManager.MadLevel.currentLevelName = "GameStart1";
			networkconnection.NextSence ("GameStart1");
			break;
		case "MonsterControl":
			MadLevelManager.MadLevel.currentLevelName = "Defense";
			networkconnection.NextSence ("Defense");
			break;
		case "Defense":
			MadLevelManager.MadLevel.currentLevelName = "ElectricityGun";
			networkconnection.NextSence ("ElectricityGun");
			break;
		case "ElectricityGun":
			MadLevelManager.MadLevel.currentLevelName = "Arena4Boss";
			networkconnection.NextSence ("Arena4Boss");
			break;
		case "Arena4Boss":
			MadLevelManager.MadLevel.currentLevelName = "Arena_Mech_1";
			networkconnection.NextSence ("Arena_Mech_1");
			break;
		case "Arena_Mech_1":
			MadLevelManager.MadLevel.currentLevelName = "survive1";
			networkconnection.NextSence ("survive1");
			break;
		// survive1 ends its chain: instead of loading, it calls Network.Disconnect with a 300 ms
		// timeout.
		case "survive1":
			Network.Disconnect(300);
			break;
		// Unlike the other cases, this loads defenseNew locally with Application.LoadLevel rather
		// than through NetworkConnection.
		case "ASniper":
			MadLevelManager.MadLevel.currentLevelName = "defenseNew";
			Application.LoadLevel ("defenseNew");
			break;
		// defenseNew keeps its own name and disconnects instead of advancing.
		case "defenseNew":
			MadLevelManager.MadLevel.currentLevelName = "defenseNew";
			Network.Disconnect(300);
			break;
			// Customize reloads itself through NetworkConnection.
			case "Customize":
				MadLevelManager.MadLevel.currentLevelName = "Customize";
				networkconnection.NextSence ("Customize");
				break;
		}
		}
	}


	// ---------------------------------------------------------------------------------------
	// Ad event callbacks:
	// ---------------------------------------------------------------------------------------


	void refreshClicked() {
		ad.Refresh ();
	}

	/// <summary>
	/// Flips the current state rather than setting one, so two calls cancel out. It does nothing
	/// when no ad exists.
	/// </summary>
	void visibilityClicked() {
		if (ad != null) {
			ad.Visible = !ad.Visible;
		}
	}

	/// <summary>
	/// This is handed to AdManager.CreateAd; its empty body means the creation result is ignored.
	/// </summary>
	private void adCreatedCallback(bool succeeded) {
	}

	/// <summary>
	/// The ad system reports events here; the empty body ignores them.
	/// </summary>
	private static void eventCallback( AdEvents adEvent, string eventMessage ) {
	}
}
