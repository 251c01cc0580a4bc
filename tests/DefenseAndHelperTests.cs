using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs D1 to D5 and O1 to O5: the defense and arena modes, allies, traps and props, and the
// object helpers.
public class DefenseAndHelperTests : EngineTest
{
	static void Stay(Component target, Collider2D other, float seconds)
	{
		for (int i = 0; i < Mathf.RoundToInt(seconds / Host.Step); i++)
		{
			target.SendMessage("OnTriggerStay2D", other);
			Host.Frame();
		}
	}

	static TimeCountDown Clock(float seconds)
	{
		TimeCountDown clock = Make("Clock").AddComponent<TimeCountDown>();
		clock.maxTime = seconds;
		clock.txtGold = Part<Text>("Gold");
		clock.txtTimeCountDown = Part<Text>("Time");
		Host.Frame();
		return clock;
	}

	[Fact]
	public void TheCastleTakesHitsBreaksWhenLowAndDiesOnce()
	{
		CastleHealth castle = Make("Castle", null, typeof(Animator)).AddComponent<CastleHealth>();
		castle.anim = castle.GetComponent<Animator>();
		castle.uiGameOver = Make("Over");
		castle.uiGameOver.transform.localScale = Vector3.zero;
		castle.heathOfWall = 2020;
		Host.Frame();
		castle.SendMessage("OnTriggerEnter2D", Other("BulletOfMonster"));
		Assert.Equal(2000, castle.heathOfWall);
		Stay(castle, Other("AttackPosEnemy1"), 1.1f);
		Assert.Equal(1980, castle.heathOfWall);
		Assert.Equal(new[] { "Hit", "Hit", "Broken", "Hit" }, Host.Triggers(castle.anim));
		castle.heathOfWall = 20;
		Stay(castle, Other("FireOfBoss"), 0.25f);
		Assert.Equal(0, castle.heathOfWall);
		Assert.Equal(Vector3.one, castle.uiGameOver.transform.localScale);
		Assert.Single(Host.Triggers(castle.anim).Where(t => t == "Die"));
		Host.Run(0.5f);
		Assert.True(castle == null);
	}

	[Fact]
	public void TheCastleUpgradesWhilePointsCoverTheCostBelowLevelThree()
	{
		TimeCountDown clock = Clock(300);
		CastleHealth castle = Make("Castle", null, typeof(Animator)).AddComponent<CastleHealth>();
		Make("Look", castle.gameObject, typeof(SpriteRenderer));
		CastleUpgrade upgrade = castle.gameObject.AddComponent<CastleUpgrade>();
		upgrade.enableUpgrade = Part<SpriteRenderer>("Mark");
		upgrade.x = Host.Asset<Sprite>("castle2");
		Host.Frame();
		Assert.False(upgrade.enableUpgrade.enabled);
		clock.gold = 160;
		Host.Frame();
		Assert.True(upgrade.enableUpgrade.enabled);
		castle.SendMessage("OnMouseDown", null);
		Assert.Equal(14000, castle.heathOfWall);
		Assert.Equal(100, upgrade.cost);
		Assert.Same(upgrade.x, castle.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
		castle.SendMessage("OnMouseDown", null);
		castle.SendMessage("OnMouseDown", null);
		Assert.Equal(3, upgrade.level);
		Assert.Equal(16000, castle.heathOfWall);
		Assert.Equal(10, clock.gold);
		clock.gold = 1000;
		Host.Frame();
		Assert.False(upgrade.enableUpgrade.enabled);
	}

	[Fact]
	public void TheCountdownAddsTwoPointsASecondCountsDownAndEndsTheMission()
	{
		TimeCountDown clock = Clock(3);
		Host.Run(1f);
		Assert.Equal(13, clock.gold);
		Assert.Equal("Points : 13", clock.txtGold.text);
		Assert.Equal("Count Down : 1", clock.txtTimeCountDown.text);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1.1f);
		Assert.Equal("EndMission", Application.loadedLevelName);
	}

	[Fact]
	public void TheWallTakesTheSameHitsAndUpgradesWithTheLevelsIcon()
	{
		TimeCountDown clock = Clock(300);
		WallDefenseSingle wall = Make("Wall", null, typeof(Animator)).AddComponent<WallDefenseSingle>();
		wall.anim = wall.GetComponent<Animator>();
		Make("Icon", wall.gameObject, typeof(SpriteRenderer));
		Upgrade upgrade = wall.gameObject.AddComponent<Upgrade>();
		upgrade.enableUpgrade = Part<SpriteRenderer>("Mark");
		Host.Frame();
		Assert.True(upgrade.enableUpgrade.enabled);
		wall.SendMessage("OnTriggerEnter2D", Other("AttackPosEnemy1"));
		Stay(wall, Other("BladeOfEnemy4"), 0.45f);
		Assert.Equal(3000 - 20 - 20, wall.heathOfWall);
		wall.SendMessage("OnMouseDown", null);
		Assert.Equal(5500, wall.heathOfWall);
		Assert.Equal(20, upgrade.cost);
		Assert.Equal("icon_lvl_20", wall.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		clock.gold = 0;
		wall.SendMessage("OnMouseDown", null);
		Assert.Equal(2, upgrade.level);
		wall.heathOfWall = 0;
		Host.Run(0.6f);
		Assert.True(wall == null);
	}

	[Fact]
	public void TheServersTimerCountsDownAndMakesEveryPeerLoadEndMission()
	{
		Network.InitializeServer(4, 25000, false);
		Timer timer = Make("Timer", null, typeof(NetworkView)).AddComponent<Timer>();
		timer.maxTime = 2;
		timer.txtGold = Part<Text>("Gold");
		timer.txtTimeCountDown = Part<Text>("Time");
		Make("Ex").AddComponent<SendEx>();
		Host.Frame();
		Assert.Equal("Count Down : 1", timer.txtTimeCountDown.text);
		Assert.Equal("Points : 1", timer.txtGold.text);
		Host.Run(1f);
		Assert.Equal("Count Down : 0", timer.txtTimeCountDown.text);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1f);
		Assert.Equal("EndMission", Application.loadedLevelName);

		Network.Disconnect(200);
		Timer client = Make("Timer", null, typeof(NetworkView)).AddComponent<Timer>();
		client.txtTimeCountDown = Part<Text>("Time");
		Host.Run(2f);
		Assert.False(client.txtTimeCountDown.enabled);
		Assert.Equal("", client.txtTimeCountDown.text);
	}

	static GetFriendly Friends()
	{
		GetFriendly friends = Make("Friends").AddComponent<GetFriendly>();
		friends.sldEnergy = Part<Slider>("Energy");
		friends.maxEnergy = 50;
		friends.showPressButton = Make("Press");
		friends.showPressButton.SetActive(false);
		friends.monsterType = new[] { "small", "medium", "big" }.Select(n => { GameObject p = Host.Prefab(n); p.tag = n; return p; }).ToArray();
		Host.Frame();
		return friends;
	}

	[Fact]
	public void EnergyRisesBelowItsMaximumAndShowsThePromptFromFifteen()
	{
		GetFriendly friends = Friends();
		friends.IncreaseEnergy(10);
		Host.Frame();
		Assert.False(friends.showPressButton.activeSelf);
		Assert.Equal(10f, friends.sldEnergy.value);
		friends.IncreaseEnergy(5);
		Host.Frame();
		Assert.True(friends.showPressButton.activeSelf);
		friends.IncreaseEnergy(40);
		friends.IncreaseEnergy(40);
		Host.Frame();
		Assert.Equal(55f, friends.energy);
		Assert.Equal(15f, friends.sldEnergy.value);
	}

	[Fact]
	public void AlliesComeInPairsOfTheTierTheEnergyReaches()
	{
		GetFriendly friends = Friends();
		friends.energy = 15;
		Host.Tap(KeyCode.R);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("small").Length);
		Assert.Equal(-5f, friends.energy);
		Assert.False(friends.showPressButton.activeSelf);
		friends.energy = 25;
		friends.GetMonster();
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("medium").Length);
		friends.energy = 45;
		friends.GetMonster();
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("big").Length);
		Assert.Equal(5f, friends.energy);
	}
}
