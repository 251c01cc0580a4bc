/*
 * Builds minimal scenes with Make and Part, steps the host clock with Frame and Run, and reads
 * results back from the host's records of opened links, played clips, ads and completed levels.
 * The tests cover menu buttons, arena and story level choice, tutorial tips, dialogue panels, the
 * level-end panel and trigger objects. Timed behaviour is checked on both sides of each threshold,
 * such as Run(1.9f) then Run(0.2f) around a two-second delay. Static state in Static_tip_start,
 * staticMap and ButtonEndGame is set by hand before the tests that depend on it.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Menus, level choice, tips, dialogue, the level-end panel and the scene triggers.
public class MenuAndLevelFlowTests : EngineTest
{
	[Fact]
	public void QuitDisconnectsAndQuitsAndRateAndMoreGamesOpenTheirMarketLinks()
	{
		Scenes.Register();
		// A server is started first so that pressing quit can be shown to leave it disconnected as
		// well as setting the quit flag.
		Network.InitializeServer(4, 25000, false);
		Application.LoadLevel("2_Menu");
		Host.Frame();
		Main_menu menu = GameObject.Find("Main_menu").GetComponent<Main_menu>();
		// Rate and more-games are pressed before quit, and OpenedUrls keeps press order, so index
		// 0 is the rate link and index 1 the search link.
		menu.btn_rate.onClick.Invoke();
		menu.btn_more_game.onClick.Invoke();
		Assert.Equal(2, Host.OpenedUrls.Count);
		Assert.StartsWith("market://details?id=", Host.OpenedUrls[0]);
		Assert.StartsWith("market://search?q=", Host.OpenedUrls[1]);
		Assert.False(Host.QuitCalled);
		menu.btn_quit.onClick.Invoke();
		Assert.True(Host.QuitCalled);
		Assert.False(Network.isServer);
	}

	[Fact]
	public void NewGameBackAndStoryPlayTheirClipsOnTheObjectsFoundByName()
	{
		// The panel is only linked to these objects through their names, so they are made as
		// Main_menu and Main_Camera before the frame that runs its start logic.
		Animation mainMenu = Make("Main_menu", null, typeof(Animation)).animation;
		Animation mainCamera = Make("Main_Camera", null, typeof(Animation)).animation;
		New_game panel = Make("New_game", null, typeof(Animation)).AddComponent<New_game>();
		panel.btn_back = Part<Button>("back");
		panel.btn_story = Part<Button>("story");
		Host.Frame();
		panel.btn_back.onClick.Invoke();
		panel.btn_story.onClick.Invoke();
		// Both buttons play new_game_out on the panel itself; back also plays main_menu_in on the
		// menu, and story plays story_in on the camera.
		Assert.Equal(new[] { "new_game_out", "new_game_out" }, Host.Played(panel.animation));
		Assert.Equal(new[] { "main_menu_in" }, Host.Played(mainMenu));
		Assert.Equal(new[] { "story_in" }, Host.Played(mainCamera));
	}

	[Fact]
	public void EachArenaButtonSetsItsArgumentAndLevelAndPlaysTheMapOut()
	{
		BntClickArenaMap map = Make("ArenaMap", null, typeof(Animation)).AddComponent<BntClickArenaMap>();
		Button[] buttons = Enumerable.Range(1, 9).Select(i => Part<Button>("button" + i)).ToArray();
		string[] fields = { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine" };
		// The button fields are public and named one_button through nine_button, so reflection
		// assigns them in one loop.
		for (int i = 0; i < 9; i++)
			typeof(BntClickArenaMap).GetField(fields[i] + "_button").SetValue(map, buttons[i]);
		Host.Frame();
		string[] levels = { "MonsterControl", "Defense", "ElectricityGun", "Arena4Boss", "Arena_Mech_1", "survive1", "ASniper", "defenseNew", "Customize" };
		for (int i = 0; i < 9; i++)
		{
			// isChange is cleared before each press so every button is shown to set it on its own.
			staticMap.isChange = false;
			buttons[i].onClick.Invoke();
			Assert.True(staticMap.isChange);
			// Button i gives argument 11 + i, so the first gives 11 and the ninth 19, each paired
			// with the level at the same index.
			Assert.Equal((11 + i).ToString(), MadLevel.arguments);
			Assert.Equal(levels[i], MadLevel.currentLevelName);
		}
		Assert.Equal(Enumerable.Repeat("ArenaMapOut", 9), Host.Played(map.animation));
	}

	[Fact]
	public void DefaultChoosesTheStoryAndItsFirstLevelInAwake()
	{
		GameObject go = Make("Default");
		// The object is inactive while the component is added so configuration_story can be set
		// before Awake runs on SetActive(true).
		go.SetActive(false);
		Default story = go.AddComponent<Default>();
		story.configuration_story = new MadLevelConfiguration();
		go.SetActive(true);
		Assert.True(story.configuration_story.active);
		Assert.Equal("1", MadLevel.arguments);
		Assert.Equal("GameStart1", MadLevel.currentLevelName);
	}

	/// <summary>
	/// Makes the three tip objects at zero scale plus the Tip_Start that scales them; the tip test
	/// registers this as the builder for the GameStart scenes.
	/// </summary>
	static void TipScene()
	{
		Make("Tip_stick").transform.localScale = Vector3.zero;
		Make("Tip_stick_arrow").transform.localScale = Vector3.zero;
		Make("Tip_fire").transform.localScale = Vector3.zero;
		Make("Tips").AddComponent<Tip_Start>();
	}

	[Fact]
	public void GameStart1RearmsTheTipsAndShowsTheStickTipFromTwoToSevenSeconds()
	{
		// step starts at 2 and is_tip_fire at 0, so loading GameStart1 is shown to set both back
		// to 1.
		Static_tip_start.step = 2;
		Static_tip_start.is_tip_fire = 0;
		Host.Scene("GameStart1", TipScene);
		Application.LoadLevel("GameStart1");
		// At 1.9 s the stick tip is still hidden; by 2.1 s the arrow is full size, and by 7.1 s
		// the stick is hidden again with step at 2.
		Host.Run(1.9f);
		Assert.Equal(1, Static_tip_start.step);
		Assert.Equal(1, Static_tip_start.is_tip_fire);
		Assert.Equal(Vector3.zero, GameObject.Find("Tip_stick").transform.localScale);
		Host.Run(0.2f);
		Assert.Equal(Vector3.one, GameObject.Find("Tip_stick_arrow").transform.localScale);
		Host.Run(5f);
		Assert.Equal(Vector3.zero, GameObject.Find("Tip_stick").transform.localScale);
		Assert.Equal(2, Static_tip_start.step);

		// Loading GameStart2 leaves is_tip_fire at 0, so that scene does not rearm the fire tip.
		Static_tip_start.is_tip_fire = 0;
		Host.Scene("GameStart2", TipScene);
		Application.LoadLevel("GameStart2");
		Host.Frame();
		Assert.Equal(0, Static_tip_start.is_tip_fire);
	}

	/// <summary>
	/// A Player-tagged collider with a NetworkView; passing false marks the view as owned by
	/// another peer.
	/// </summary>
	static Collider2D Player(bool mine)
	{
		Collider2D player = Other("Player", "Player");
		NetworkView view = player.gameObject.AddComponent<NetworkView>();
		if (!mine)
			Host.SetRemote(view);
		return player;
	}

	[Fact]
	public void TheFireTipShowsOnceForThePlayerThisPeerOwnsAndHidesOnCloseOrAfterSevenSeconds()
	{
		Transform tip = Make("Tip_fire").transform;
		show_tip_fire trigger = Make("FireTrigger").AddComponent<show_tip_fire>();
		trigger.btn_close = Part<Button>("close");
		Host.Frame();
		// This peer's player shows the tip, close hides it, and entering the same trigger again
		// leaves it hidden.
		trigger.SendMessage("OnTriggerEnter2D", Player(true));
		Assert.Equal(Vector3.one, tip.localScale);
		trigger.btn_close.onClick.Invoke();
		Assert.Equal(Vector3.zero, tip.localScale);
		trigger.SendMessage("OnTriggerEnter2D", Player(true));
		Assert.Equal(Vector3.zero, tip.localScale);

		show_tip_fire second = Make("FireTrigger2").AddComponent<show_tip_fire>();
		second.btn_close = Part<Button>("close2");
		Host.Frame();
		// On a fresh trigger a remote player's entry is ignored, while the owned player's entry
		// shows the tip.
		second.SendMessage("OnTriggerEnter2D", Player(false));
		Assert.Equal(Vector3.zero, tip.localScale);
		second.SendMessage("OnTriggerEnter2D", Player(true));
		Assert.Equal(Vector3.one, tip.localScale);
		second.btn_close.onClick.Invoke();

		show_tip_fire third = Make("FireTrigger3").AddComponent<show_tip_fire>();
		third.btn_close = Part<Button>("close3");
		Host.Frame();
		third.SendMessage("OnTriggerEnter2D", Player(true));
		// Without a close press the tip stays up at 6.9 s and is gone by 7.1 s.
		Host.Run(6.9f);
		Assert.Equal(Vector3.one, tip.localScale);
		Host.Run(0.2f);
		Assert.Equal(Vector3.zero, tip.localScale);
	}

	/// <summary>
	/// The panel stays inactive while the shared fields are set through dynamic, since both
	/// dialogue types use the same field names. The set callback adds the type-specific fields, and
	/// activation plus one frame then starts the dialogue.
	/// </summary>
	static T Talk<T>(string lines, System.Action<T> set) where T : MonoBehaviour
	{
		GameObject panel = Make("Talk", null, typeof(NetworkView));
		panel.SetActive(false);
		T talk = panel.AddComponent<T>();
		dynamic d = talk;
		d.testFile = Host.Text("dialogue", lines);
		d.guiText = Part<Text>("line");
		d.Npc = Part<Image>("portrait");
		d.scollBar = Part<Scrollbar>("scroll");
		d.cameraTalking = Make("TalkCamera");
		set(talk);
		panel.SetActive(true);
		Host.Frame();
		return talk;
	}

	[Fact]
	public void DialogueStopsTimeFollowsTheLinesWithPortraitsAndResumesTimeWhenClosed()
	{
		NpcTalk talk = Talk<NpcTalk>("Captain\nCommander\nEnd", t => { t.player0 = new[] { 0, 2 }; t.player1 = new[] { 1 }; });
		// Opening the dialogue pauses the game with a time scale of 0.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Captain", talk.guiText.text);
		Assert.Equal("icon_npc_captain", talk.Npc.sprite.name);
		talk.next();
		Host.Frame();
		Assert.Equal("Commander", talk.guiText.text);
		Assert.Equal("icon_npc_sscommander", talk.Npc.sprite.name);
		talk.Back();
		Host.Frame();
		Assert.Equal("Captain", talk.guiText.text);
		talk.next();
		talk.next();
		Host.Frame();
		Assert.Equal("End", talk.guiText.text);
		// next on the last line deactivates the panel and its camera and puts the time scale back
		// to 1.
		talk.next();
		Assert.False(talk.gameObject.activeSelf);
		Assert.False(talk.cameraTalking.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SkippingAnEndMissionDialogueClosesItAndLoadsEndMission()
	{
		// With isEndmission set, Skip closes the dialogue, restores time and loads EndMission
		// instead of stepping lines.
		NpcTalk talk = Talk<NpcTalk>("a\nb", t => t.isEndmission = true);
		talk.Skip();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("EndMission", Application.loadedLevelName);
	}

	[Fact]
	public void TheTimedDialogueStepsEverySixSecondsAfterFiveAndThenNavigates()
	{
		// GameStart3 builds one arena-tagged object, so counting those objects shows how many
		// times the scene was loaded.
		Host.Scene("GameStart3", () => Make("Arena").tag = "arena");
		talkNoTimescale talk = Talk<talkNoTimescale>("a\nb\nc", t => { t.isNavigate = true; t.senceNavigation = "GameStart3"; });
		// The first line holds for 5 s and each later line for 6 s. So a shows at 4.9 s, b at 5.1
		// s, c at 11.1 s, and navigation happens at 17.1 s.
		Host.Run(4.9f);
		Assert.Equal("a", talk.guiText.text);
		Host.Run(0.2f);
		Assert.Equal("b", talk.guiText.text);
		Host.Run(6f);
		Assert.Equal("c", talk.guiText.text);
		// Navigation has not happened yet, so no level name is set.
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(6f);
		Assert.Equal("GameStart3", Application.loadedLevelName);
		Assert.Single(Tagged("arena"));
		talk = Talk<talkNoTimescale>("a\nb", t => { t.isNavigate = true; t.senceNavigation = "GameStart3"; });
		// A manual next on a fresh two-line dialogue does not load GameStart3 again, so only one
		// arena object remains.
		talk.next();
		Assert.Single(Tagged("arena"));
	}

	/// <summary>
	/// The current level is set before the panel is built, and one frame is stepped so the panel
	/// starts against that level.
	/// </summary>
	ButtonEndGame EndPanel(string level)
	{
		MadLevel.currentLevelName = level;
		Make("Network").AddComponent<NetworkConnection>();
		Make("BtnPanel", null, typeof(Animation));
		ButtonEndGame panel = Make("EndGame", null, typeof(NetworkView)).AddComponent<ButtonEndGame>();
		panel.btn_next = Part<Button>("next");
		panel.btn_shop = Part<Button>("shop");
		panel.btn_main_menu = Part<Button>("menu");
		Host.Frame();
		return panel;
	}

	[Fact]
	public void TheEndPanelMarksTheLevelShowsItsButtonsAfterSixSecondsAndMakesOneAdForTheRun()
	{
		// created and ad are static fields, so they are reset before the tests that count ads.
		SetStatic(typeof(ButtonEndGame), "created", false);
		SetStatic(typeof(ButtonEndGame), "ad", null);
		EndPanel("GameStart4");
		Assert.True(Host.LevelCompleted("GameStart4"));
		// The button panel clip waits six seconds: nothing has played at 5.9 s, and EndGameShow
		// has played at 6.1 s.
		Host.Run(5.9f);
		Assert.Empty(Host.Played(GameObject.Find("BtnPanel").animation));
		Host.Run(0.2f);
		Assert.Equal(new[] { "EndGameShow" }, Host.Played(GameObject.Find("BtnPanel").animation));
		Assert.Single(Host.Ads);
		Assert.True(Host.Ads[0].Visible);

		// The ad is hidden, another level is loaded and a second panel is built. The same single
		// ad is expected to be shown again rather than a new one made.
		Host.Ads[0].Visible = false;
		Application.LoadLevel("GameStart5");
		EndPanel("GameStart5");
		Assert.Single(Host.Ads);
		Assert.True(Host.Ads[0].Visible);
	}

	[Fact]
	public void NoAdIsMadeOnceAdsAreRemoved()
	{
		SetStatic(typeof(ButtonEndGame), "created", false);
		SetStatic(typeof(ButtonEndGame), "ad", null);
		// With p_remove_ads stored as 1, building the panel creates no ad.
		PlayerPrefs.SetInt("p_remove_ads", 1);
		EndPanel("GameStart1");
		Assert.Empty(Host.Ads);
	}

	[Fact]
	public void NextFollowsTheLevelChainAndDisconnectsAtItsEnds()
	{
		// Each pair is a level and the level its next button loads, such as GameStart10 wrapping
		// to GameStart1 and Customize loading itself.
		string[,] chain = { { "GameStart1", "GameStart2" }, { "GameStart10", "GameStart1" }, { "ASniper", "defenseNew" }, { "Customize", "Customize" } };
		for (int i = 0; i < chain.GetLength(0); i++)
		{
			EndPanel(chain[i, 0]).btn_next.onClick.Invoke();
			Assert.Equal(chain[i, 1], Application.loadedLevelName);
			Assert.Equal(chain[i, 1], MadLevel.currentLevelName);
		}
		// For survive1 and defenseNew, next leaves the loaded level unchanged and no server is
		// running afterwards.
		foreach (string end in new[] { "survive1", "defenseNew" })
		{
			Application.LoadLevel(end);
			EndPanel(end).btn_next.onClick.Invoke();
			Assert.False(Network.isServer);
			Assert.Equal(end, Application.loadedLevelName);
		}
	}

	[Fact]
	public void ShopAndMainMenuButtonsLoadTheirScenes()
	{
		EndPanel("GameStart2").btn_shop.onClick.Invoke();
		// The shop button loads shopv3 in lower case, unlike the armory button's Shopv3.
		Assert.Equal("shopv3", Application.loadedLevelName);
		EndPanel("GameStart2").btn_main_menu.onClick.Invoke();
		Assert.Equal("2_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void OnlyTheServerLoadsTheNextSceneOnceAPlayerReachesTheEnd()
	{
		LoadingNextSence end = Make("End", null, typeof(NetworkView)).AddComponent<LoadingNextSence>();
		end.senceName = "GameStart6";
		end.PanelVictory = Make("Victory");
		end.PanelVictory.SetActive(false);
		Host.Frame();
		// Before a server is started, a player entering does not show the victory panel.
		end.SendMessage("OnTriggerEnter2D", Player(true));
		Assert.False(end.PanelVictory.activeSelf);
		Network.InitializeServer(4, 25000, false);
		// On the server a monster-tagged collider is ignored and a player shows victory. The
		// player enters twice in the same frame, and the scene still loads between 2.9 s and 3.1
		// s.
		end.SendMessage("OnTriggerEnter2D", Other("monster"));
		end.SendMessage("OnTriggerEnter2D", Player(true));
		end.SendMessage("OnTriggerEnter2D", Player(true));
		Assert.True(end.PanelVictory.activeSelf);
		Host.Run(2.9f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("GameStart6", Application.loadedLevelName);
	}

	[Fact]
	public void TalkTriggerHidesTheStickShowsVictoryAndOpensTheDialogueThreeSecondsLater()
	{
		GameObject stick = Make("joy_stick");
		TalkTrigger trigger = Make("Talk", null, typeof(NetworkView)).AddComponent<TalkTrigger>();
		trigger.npcTalk = Make("NpcTalk");
		trigger.npcTalk.SetActive(false);
		trigger.PanelVictory = Make("Victory");
		trigger.PanelVictory.SetActive(false);
		// One entry hides joy_stick, scales the trigger to zero and shows victory, while the
		// dialogue object only activates after three seconds.
		trigger.SendMessage("OnTriggerEnter2D", Player(true));
		Assert.False(stick.activeSelf);
		Assert.Equal(Vector3.zero, trigger.transform.localScale);
		Assert.True(trigger.PanelVictory.activeSelf);
		Host.Run(2.9f);
		Assert.False(trigger.npcTalk.activeSelf);
		Host.Run(0.2f);
		Assert.True(trigger.npcTalk.activeSelf);
	}

	[Fact]
	public void ConversationAndSkipButtonSwitchTheCameraAndColliderOffAndShrinkThemselves()
	{
		ConVersationControl talk = Make("Conversation", null, typeof(NetworkView)).AddComponent<ConVersationControl>();
		talk.camera = Make("camera");
		talk.colider = Make("collider");
		// ProcessScence turns off both linked objects and scales the conversation to zero;
		// SkipButton does the same when OnMouseDown is sent.
		talk.ProcessScence();
		Assert.False(talk.camera.activeSelf || talk.colider.activeSelf);
		Assert.Equal(Vector3.zero, talk.transform.localScale);

		SkipButton skip = Make("Skip", null, typeof(NetworkView)).AddComponent<SkipButton>();
		skip.camera = Make("camera2");
		skip.colider = Make("collider2");
		skip.SendMessage("OnMouseDown", null);
		Assert.False(skip.camera.activeSelf || skip.colider.activeSelf);
		Assert.Equal(Vector3.zero, skip.transform.localScale);
	}

	[Fact]
	public void ATutorialPanelShowsAfterItsDelayAndItsKeyHidesItASecondLater()
	{
		ShowObjectDelayTime show = Make("Show").AddComponent<ShowObjectDelayTime>();
		show.panelShow = Make("Tutorial", null, typeof(Animation));
		show.panelShow.SetActive(false);
		// timeDelay is set after the component is added; the panel is still off at 1.4 s and
		// active at 1.6 s.
		show.timeDelay = 1.5f;
		Host.Run(1.4f);
		Assert.False(show.panelShow.activeSelf);
		Host.Run(0.2f);
		Assert.True(show.panelShow.activeSelf);

		// The key is given as a lowercase name. Tapping K plays ElectricTutorialOut at once and
		// deactivates the panel between 0.9 s and 1.1 s later.
		show.panelShow.AddComponent<ClickHideObject>().keyPress = "k";
		Host.Frame();
		Host.Tap(KeyCode.K);
		Assert.Equal(new[] { "ElectricTutorialOut" }, Host.Played(show.panelShow.animation));
		Host.Run(0.9f);
		Assert.True(show.panelShow.activeSelf);
		Host.Run(0.2f);
		Assert.False(show.panelShow.activeSelf);
	}
}
