/*
 * Turns nine arena buttons into level choices: Start subscribes one handler per button, and each
 * handler raises staticMap.isChange, writes an argument string and a level name into
 * MadLevelManager.MadLevel, then plays the "ArenaMapOut" clip. No handler loads a level itself;
 * each only leaves the selection in shared static state for other code to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class BntClickArenaMap : MonoBehaviour {

	/// <summary>
	/// All nine buttons must be assigned; Start subscribes them in order with no null check, so an
	/// empty field throws there and every button after it gets no listener.
	/// </summary>
	public Button one_button;
	public Button two_button;
	public Button three_button;
	public Button four_button;
	public Button five_button;
	public Button six_button;
	public Button seven_button;
	public Button eight_button;
	public Button nine_button;

	void Start () {
		one_button.onClick.AddListener (one_click);
		two_button.onClick.AddListener (two_click);
		three_button.onClick.AddListener (three_click);
		four_button.onClick.AddListener (four_click);
		five_button.onClick.AddListener (five_click);
		six_button.onClick.AddListener (six_click);
		seven_button.onClick.AddListener (seven_click);
		eight_button.onClick.AddListener (eight_click);
		nine_button.onClick.AddListener (nine_click);
	}

	/// <summary>
	/// The nine handlers differ only in their values: button one sends "11" with "MonsterControl",
	/// each next button raises the argument by one, up to "19" with "Customize" for button nine.
	/// </summary>
	void one_click()
	{
		staticMap.isChange = true;
		MadLevelManager.MadLevel.arguments = "11";
		MadLevelManager.MadLevel.currentLevelName = "MonsterControl";
		// Uses the legacy Animation component on this object, which must hold a clip named
		// "ArenaMapOut".
		animation.Play ("ArenaMapOut");
	}

	void two_click()
	{
		staticMap.isChange = true;
		MadLevelManager.MadLevel.arguments = "12";
		MadLevelManager.MadLevel.currentLevelName = "Defense";
		animation.Play ("ArenaMapOut");
	}

	void three_click()
	{
		staticMap.isChange = true;
		MadLevelManager.MadLevel.arguments = "13";
		MadLevelManager.MadLevel.currentLevelName = "ElectricityGun";
		animation.Play ("ArenaMapOut");
	}
	
	void four_click()
	{
		staticMap.isChange = true;
		MadLevelManager.MadLevel.arguments = "14";
		MadLevelManager.MadLevel.currentLevelName = "Arena4Boss";
		animation.Play ("ArenaMapOut");
	}

	void five_click()
	{
		staticMap.isChange = true;
		MadLevelManager.MadLevel.arguments = "15";
		MadLevelManager.MadLevel.currentLevelName = "Arena_Mech_1";
		animation.Play ("ArenaMapOut");
	}

	void six_click()
	{
		staticMap.isChange = true;
		MadLevelManager.MadLevel.arguments = "16";
		MadLevelManager.MadLevel.currentLevelName = "survive1";
		animation.Play ("ArenaMapOut");
	}

	void seven_click()
	{
		staticMap.isChange = true;
		MadLevelManager.MadLevel.arguments = "17";
		MadLevelManager.MadLevel.currentLevelName = "ASniper";
		animation.Play ("ArenaMapOut");
	}

	void eight_click()
	{
		staticMap.isChange = true;
		MadLevelManager.MadLevel.arguments = "18";
		MadLevelManager.MadLevel.currentLevelName = "defenseNew";
		animation.Play ("ArenaMapOut");
	}

	void nine_click()
	{
		staticMap.isChange = true;
		MadLevelManager.MadLevel.arguments = "19";
		MadLevelManager.MadLevel.currentLevelName = "Customize";
		animation.Play ("ArenaMapOut");
	}
}
