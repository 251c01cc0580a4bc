/*
 * Exercises the defense and arena behaviours and the small object helpers inside the test host.
 * Each test builds objects with the EngineTest helpers and wires the public fields a scene would
 * set. It then drives them with SendMessage calls standing for engine events, with held or tapped
 * keys, and with Host.Frame or Host.Run to advance game time. Assertions read fields, animator
 * triggers from Host.Triggers and whether objects were destroyed; timed behaviour is usually
 * pinned by one run just short of a delay and one just past it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The defense and arena modes, allies, traps and props, and the object helpers.
public class DefenseAndHelperTests : EngineTest
{
	/// <summary>
	/// Shared by the countdown and upgrade tests: the upgrade components spend this clock's gold,
	/// as the 160-to-10 trace below shows, so a test sets gold on it directly. One frame runs
	/// before returning, ahead of any change the test makes.
	/// </summary>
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
		// 2020 leaves room for exactly one 20-point bullet and one 20-point staying hit: 2020 to
		// 2000 to 1980.
		castle.heathOfWall = 2020;
		Host.Frame();
		// The message is sent by name, as the engine would deliver a collision to the component.
		castle.SendMessage("OnTriggerEnter2D", Other("BulletOfMonster"));
		Assert.Equal(2000, castle.heathOfWall);
		// 1.1 s of staying contact costs one more 20-point hit, 2000 to 1980, while the expected
		// trigger list already holds three Hit and one Broken.
		Stay(castle, Other("AttackPosEnemy1"), 1.1f);
		Assert.Equal(1980, castle.heathOfWall);
		Assert.Equal(new[] { "Hit", "Hit", "Broken", "Hit" }, Host.Triggers(castle.anim));
		// From 20, 0.25 s of boss fire brings health to 0; the game-over panel, held at zero scale
		// until now, is scaled to one, and Die fires only once over the whole contact.
		castle.heathOfWall = 20;
		Stay(castle, Other("FireOfBoss"), 0.25f);
		Assert.Equal(0, castle.heathOfWall);
		Assert.Equal(Vector3.one, castle.uiGameOver.transform.localScale);
		Assert.Single(Host.Triggers(castle.anim), t => t == "Die");
		// Within half a second of death the castle object is destroyed, which Unity's overloaded
		// == reports as null.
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
		// With the clock's gold not yet raised, the upgrade mark is hidden after the first frame.
		Host.Frame();
		Assert.False(upgrade.enableUpgrade.enabled);
		clock.gold = 160;
		Host.Frame();
		Assert.True(upgrade.enableUpgrade.enabled);
		// A click is a mouse-down message; the first upgrade raises health to 14000 and the cost
		// to 100, and swaps the first child's sprite for x.
		castle.SendMessage("OnMouseDown", null);
		Assert.Equal(14000, castle.heathOfWall);
		Assert.Equal(100, upgrade.cost);
		Assert.Same(upgrade.x, castle.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite);
		// 160 points ending at 10 means 150 went on two upgrades, the second at the cost of 100,
		// so the first cost 50; the third click, with 10 points and level 3, changes nothing.
		castle.SendMessage("OnMouseDown", null);
		castle.SendMessage("OnMouseDown", null);
		Assert.Equal(3, upgrade.level);
		Assert.Equal(16000, castle.heathOfWall);
		Assert.Equal(10, clock.gold);
		// Even with 1000 points the mark stays hidden once level 3 is reached.
		clock.gold = 1000;
		Host.Frame();
		Assert.False(upgrade.enableUpgrade.enabled);
	}

	[Fact]
	public void TheCountdownAddsTwoPointsASecondCountsDownAndEndsTheMission()
	{
		TimeCountDown clock = Clock(3);
		Host.Run(1f);
		// The labels read 'Points : ' and 'Count Down : ' followed by the number; one second into
		// a three-second count the gold is 13 and the countdown shows 1.
		Assert.Equal(13, clock.gold);
		Assert.Equal("Points : 13", clock.txtGold.text);
		Assert.Equal("Count Down : 1", clock.txtTimeCountDown.text);
		Assert.Equal("", Application.loadedLevelName);
		// Another 1.1 s runs past the limit and the countdown loads the EndMission level; no level
		// name is set before that.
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
		// Unlike the castle's mark, this one already shows after the first frame, before any gold
		// is set.
		Assert.True(upgrade.enableUpgrade.enabled);
		// An attacker entering and 0.45 s of blade contact each cost 20, 3000 to 2960.
		wall.SendMessage("OnTriggerEnter2D", Other("AttackPosEnemy1"));
		Stay(wall, Other("BladeOfEnemy4"), 0.45f);
		Assert.Equal(3000 - 20 - 20, wall.heathOfWall);
		// One upgrade sets health to 5500 and cost to 20, and loads the icon sprite named
		// icon_lvl_20.
		wall.SendMessage("OnMouseDown", null);
		Assert.Equal(5500, wall.heathOfWall);
		Assert.Equal(20, upgrade.cost);
		Assert.Equal("icon_lvl_20", wall.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		// With no gold, a second click leaves the level at 2.
		clock.gold = 0;
		wall.SendMessage("OnMouseDown", null);
		Assert.Equal(2, upgrade.level);
		// At zero health the wall object is destroyed within 0.6 s.
		wall.heathOfWall = 0;
		Host.Run(0.6f);
		Assert.True(wall == null);
	}

	[Fact]
	public void TheServersTimerCountsDownAndMakesEveryPeerLoadEndMission()
	{
		// The host is made server first, so this Timer runs the count; the part after the
		// disconnect checks a Timer that is not server.
		Network.InitializeServer(4, 25000, false);
		Timer timer = Make("Timer", null, typeof(NetworkView)).AddComponent<Timer>();
		timer.maxTime = 2;
		timer.txtGold = Part<Text>("Gold");
		timer.txtTimeCountDown = Part<Text>("Time");
		Make("Ex").AddComponent<SendEx>();
		// With maxTime 2, the first frame shows 1 second left and 1 point; one second later 0
		// shows, and the level changes only after the next second.
		Host.Frame();
		Assert.Equal("Count Down : 1", timer.txtTimeCountDown.text);
		Assert.Equal("Points : 1", timer.txtGold.text);
		Host.Run(1f);
		Assert.Equal("Count Down : 0", timer.txtTimeCountDown.text);
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(1f);
		Assert.Equal("EndMission", Application.loadedLevelName);

		// After disconnecting, a new Timer hides its countdown text and leaves it empty instead of
		// counting.
		Network.Disconnect(200);
		Timer client = Make("Timer", null, typeof(NetworkView)).AddComponent<Timer>();
		client.txtTimeCountDown = Part<Text>("Time");
		Host.Run(2f);
		Assert.False(client.txtTimeCountDown.enabled);
		Assert.Equal("", client.txtTimeCountDown.text);
	}

	/// <summary>
	/// Allies are given in tier order, small, medium and big, each prefab tagged with its name so
	/// tests can count spawned pairs; maxEnergy is 50 and the prompt starts hidden.
	/// </summary>
	static GetFriendly Friends()
	{
		GetFriendly friends = Make("Friends").AddComponent<GetFriendly>();
		friends.sldEnergy = Part<Slider>("Energy");
		friends.maxEnergy = 50;
		friends.showPressButton = Make("Press");
		friends.showPressButton.SetActive(false);
		friends.monsterType = new[] { "small", "medium", "big" }.Select(n => Prefab(n, n)).ToArray();
		Host.Frame();
		return friends;
	}

	[Fact]
	public void EnergyRisesBelowItsMaximumAndShowsThePromptFromFifteen()
	{
		GetFriendly friends = Friends();
		// 10 energy fills the slider to 10 without the prompt; adding 5 reaches 15, where the
		// prompt shows.
		friends.IncreaseEnergy(10);
		Host.Frame();
		Assert.False(friends.showPressButton.activeSelf);
		Assert.Equal(10f, friends.sldEnergy.value);
		friends.IncreaseEnergy(5);
		Host.Frame();
		Assert.True(friends.showPressButton.activeSelf);
		// 15 is below the maximum of 50, so the first 40 is added (55); the second, with energy
		// now over the maximum, is not. The slider keeps 15, the value it showed before the jump.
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
		// Holding R for 0.1 s with 100 energy brings the big pair at a cost of 40, leaving 60.
		friends.energy = 100;
		Host.Hold(KeyCode.R);
		Host.Run(0.1f);
		Host.Release(KeyCode.R);
		Assert.Equal(2, Tagged("big").Length);
		Assert.Equal(60f, friends.energy);
		// GetMonster can also be called directly: at 15 energy it brings the small pair, and at 25
		// the medium pair, which leaves 0 and hides the prompt again.
		friends.energy = 15;
		friends.GetMonster();
		Assert.Equal(2, Tagged("small").Length);
		friends.energy = 25;
		friends.GetMonster();
		Assert.Equal(2, Tagged("medium").Length);
		Assert.Equal(0f, friends.energy);
		Assert.False(friends.showPressButton.activeSelf);
	}

	[Fact]
	public void TheLauncherMovesWithinItsBoundsFillsInTenSecondsAndFiresOneRocketWhenFull()
	{
		PowerRegenration launcher = Make("Launcher").AddComponent<PowerRegenration>();
		launcher.sldPower = Part<Slider>("Power");
		launcher.pressButton = Make("Press");
		launcher.showPressButton = Make("Show");
		launcher.pressButton.SetActive(false);
		launcher.showPressButton.SetActive(false);
		launcher.Rocket = Prefab("Rocket", "rocket");
		// Three seconds of W and D end no more than a tenth past (7, 4), so the launcher stops at
		// those limits instead of moving on for the full time.
		Host.Hold(KeyCode.W);
		Host.Hold(KeyCode.D);
		Host.Run(3f);
		Host.Release(KeyCode.W);
		Host.Release(KeyCode.D);
		Assert.InRange(launcher.transform.position.y, 4f, 4.1f);
		Assert.InRange(launcher.transform.position.x, 7f, 7.1f);
		// Tapping J before the power is full fires nothing.
		Host.Tap(KeyCode.J);
		Assert.Empty(Tagged("rocket"));
		// After 10 s in all the slider reads 10 and both prompts show; of two taps only the first
		// fires, and it drops the power back near 0 and hides both prompts.
		Host.Run(7f);
		Assert.True(launcher.pressButton.activeSelf && launcher.showPressButton.activeSelf);
		Assert.Equal(10f, launcher.sldPower.value, 1);
		Host.Tap(KeyCode.J);
		Host.Tap(KeyCode.J);
		Assert.Single(Tagged("rocket"));
		Assert.False(launcher.pressButton.activeSelf || launcher.showPressButton.activeSelf);
		Assert.True(launcher.Energy < 0.1f);
	}

	/// <summary>
	/// Each trap starts with its collider off, a one-second charge and its prompt hidden; key is
	/// the letter the test pairs with a keyboard key.
	/// </summary>
	static electro Trap(string key)
	{
		electro trap = Make("Trap", null, typeof(Rigidbody2D), typeof(Collider2D)).AddComponent<electro>();
		trap.GetComponent<Collider2D>().enabled = false;
		trap.key = key;
		trap.maxTime = 1f;
		trap.sldElectro = Part<Slider>("Charge");
		trap.showPressButton = Make("Press");
		trap.showPressButton.SetActive(false);
		return trap;
	}

	[Fact]
	public void ATrapChargesShowsItsPromptAndItsKeySwitchesItOnForTwoSeconds()
	{
		// The test expects R to fire the 'k' trap and F the 'l' trap; 'h' answers to neither.
		electro r = Trap("k");
		electro f = Trap("l");
		electro none = Trap("h");
		Host.Hold(KeyCode.R);
		// At 0.9 s the one-second charge is not done. By 1.1 s R has switched the 'k' trap on and
		// hidden its prompt, while the other two are charged and show theirs.
		Host.Run(0.9f);
		Assert.False(r.GetComponent<Collider2D>().enabled);
		Host.Run(0.2f);
		Host.Release(KeyCode.R);
		Assert.True(r.GetComponent<Collider2D>().enabled);
		Assert.False(r.showPressButton.activeSelf);
		Assert.True(none.showPressButton.activeSelf && f.showPressButton.activeSelf);
		Host.Hold(KeyCode.F);
		Host.Frame();
		Host.Release(KeyCode.F);
		Assert.True(f.GetComponent<Collider2D>().enabled);
		// The 'k' trap, switched on near the 1.1 s mark, is still on 1.9 s later and off 0.2 s
		// after that, about two seconds in all.
		Host.Run(1.9f);
		Assert.True(r.GetComponent<Collider2D>().enabled);
		Host.Run(0.2f);
		Assert.False(r.GetComponent<Collider2D>().enabled);
		Host.Hold(KeyCode.R);
		Host.Hold(KeyCode.F);
		Host.Run(1f);
		// Holding both keys through a full charge still never switches the 'h' trap on.
		Assert.False(none.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void TheBarrelCatchesFireOnTwoHitsAndExplodesFromTheThirdOrAtOnceOnGrenades()
	{
		oil_barrel barrel = Make("Barrel", null, typeof(Animator)).AddComponent<oil_barrel>();
		barrel.anim = barrel.GetComponent<Animator>();
		barrel.fireGas = Part<ParticleEmitter>("Fire");
		// Two bullet hits light the fire emitter; the third puts it out and explodes the barrel,
		// so the triggers read three Hit then Explode.
		barrel.SendMessage("OnTriggerEnter2D", Other("Bullet"));
		barrel.SendMessage("OnTriggerEnter2D", Other("xPistolBullet"));
		Assert.True(barrel.fireGas.emit);
		barrel.SendMessage("OnTriggerEnter2D", Other("SniperBullet"));
		Assert.False(barrel.fireGas.emit);
		Assert.Equal(new[] { "Hit", "Hit", "Hit", "Explode" }, Host.Triggers(barrel.anim));
		oil_barrel other = Make("Barrel2", null, typeof(Animator)).AddComponent<oil_barrel>();
		other.anim = other.GetComponent<Animator>();
		// Electric contact on a fresh barrel goes straight to Explode, with no Hit first.
		other.SendMessage("OnTriggerEnter2D", Other("Electric"));
		Assert.Equal(new[] { "Explode" }, Host.Triggers(other.anim));
	}

	[Fact]
	public void InTheBossArenaAnObjectGrowsAtItsIntervalNineTimesAtMost()
	{
		// Outside the Arena4Boss level nothing grows, even over 40 s.
		ObjectBigger elsewhere = Make("Rock").AddComponent<ObjectBigger>();
		Host.Run(40f);
		Assert.Equal(Vector3.one, elsewhere.transform.localScale);
		Application.LoadLevel("Arena4Boss");
		ObjectBigger rock = Make("Rock").AddComponent<ObjectBigger>();
		// In the arena the first growth comes between 1.9 and 2.1 s and multiplies the scale by
		// 1.2; 400 s later it has stopped at 1.2 to the ninth power, about 5.16.
		Host.Run(1.9f);
		Assert.Equal(Vector3.one, rock.transform.localScale);
		Host.Run(0.2f);
		Assert.Equal(1.2f, rock.transform.localScale.x, 4);
		Host.Run(400f);
		Assert.Equal(System.Math.Pow(1.2, 9), rock.transform.localScale.x, 3);
	}

	[Fact]
	public void TimedRemovalsGoAfterTheirDelayAndNotBefore()
	{
		// DeadTime's delay is set while the object is inactive and takes effect once it is
		// activated.
		GameObject dead = Make("Dead");
		dead.SetActive(false);
		dead.AddComponent<DeadTime>().deadTime = 1f;
		dead.SetActive(true);
		GameObject self = Make("Self");
		self.AddComponent<SelfDestructAfterDelay>();
		GameObject second = Make("Second");
		second.AddComponent<DestroyAfterSecond>().second = 2f;
		GameObject timed = Make("Timed");
		timed.AddComponent<DestroyTime>().time = 3f;
		// Runs add up, so each pair of checks brackets one delay: DeadTime at 1 s (0.98 to 1.02),
		// DestroyAfterSecond at 2 s and DestroyTime at 3 s. SelfDestructAfterDelay, left at its
		// default, goes between 3.02 and 4.02 s.
		Host.Run(0.98f);
		Assert.True(dead != null);
		Host.Run(0.04f);
		Assert.True(dead == null);
		Host.Run(0.96f);
		Assert.True(second != null);
		Host.Run(0.04f);
		Assert.True(second == null);
		Host.Run(0.96f);
		Assert.True(timed != null);
		Host.Run(0.04f);
		Assert.True(timed == null);
		Assert.True(self != null);
		Host.Run(1f);
		Assert.True(self == null);
	}

	[Fact]
	public void MotionHelpersFollowRiseAndMirror()
	{
		// Starting from y 1, MoveUp keeps x at 1 and ends with y between 5.9 and 6 after 30 s.
		MoveUp riser = Make("Riser").AddComponent<MoveUp>();
		riser.transform.position = new Vector3(1, 1, 0);
		GameObject target = Make("Target");
		ObserveGameObject follower = Make("Follower").AddComponent<ObserveGameObject>();
		follower.observe = target;
		Flip flip = Make("Flip").AddComponent<Flip>();
		flip.tagNameToFlip = "Player";
		flip.objectFlip = Make("Mirror").transform;
		Host.Frame();
		// The follower copies the target's position; once the target is destroyed, the follower
		// disables itself within 0.1 s.
		target.transform.position = new Vector3(4, 2, 0);
		Host.Run(30f);
		Assert.Equal(1f, riser.transform.position.x);
		Assert.InRange(riser.transform.position.y, 5.9f, 6f);
		Assert.Equal(new Vector3(4, 2, 0), follower.transform.position);
		Object.Destroy(target);
		Host.Run(0.1f);
		Assert.False(follower.enabled);

		// A monster contact does nothing. The first Player contact mirrors x to -1 and the second,
		// right after it, is ignored; 2 s later another Player contact flips x back to 1.
		flip.SendMessage("OnTriggerEnter2D", Other("monster"));
		flip.SendMessage("OnTriggerEnter2D", Other("Player"));
		flip.SendMessage("OnTriggerEnter2D", Other("Player"));
		Assert.Equal(-1f, flip.objectFlip.localScale.x);
		Host.Run(2f);
		flip.SendMessage("OnTriggerEnter2D", Other("Player"));
		Assert.Equal(1f, flip.objectFlip.localScale.x);
	}

	[Fact]
	public void ContactHelpersMovePlayersSwitchChildrenChangeSolidityAndPlayTouch()
	{
		CallSpawn call = Make("Call").AddComponent<CallSpawn>();
		call.transform.position = new Vector3(7, 9, 0);
		Collider2D player = Other("Player");
		player.transform.position = new Vector3(-3, 2, 5);
		// CallSpawn moves a Player to its own x, keeps the Player's y and sets z to 0, so (-3, 2,
		// 5) becomes (7, 2, 0). A snippereye is moved the same way in x; a rock is not moved.
		call.SendMessage("OnTriggerEnter2D", player);
		Assert.Equal(new Vector3(7, 2, 0), player.transform.position);
		Collider2D eye = Other("snippereye");
		Collider2D rock = Other("rock");
		call.SendMessage("OnTriggerEnter2D", eye);
		call.SendMessage("OnTriggerEnter2D", rock);
		Assert.Equal(7f, eye.transform.position.x);
		Assert.Equal(0f, rock.transform.position.x);

		// EnableChild reactivates only its direct child; the grandchild stays inactive.
		EnableChild parent = Make("Parent").AddComponent<EnableChild>();
		GameObject child = Make("Child", parent.gameObject);
		GameObject grandchild = Make("Grandchild", child);
		child.SetActive(false);
		grandchild.SetActive(false);
		parent.SendMessage("OnTriggerEnter2D", rock);
		Assert.True(child.activeSelf);
		Assert.False(grandchild.activeSelf);

		// A Player entering makes the limit solid, another tag turns it back into a trigger, and a
		// staying Player makes it solid again.
		ColliderLimit limit = Make("Limit", null, typeof(Collider2D)).AddComponent<ColliderLimit>();
		limit.SendMessage("OnTriggerEnter2D", player);
		Assert.False(limit.collider2D.isTrigger);
		limit.SendMessage("OnTriggerEnter2D", rock);
		Assert.True(limit.collider2D.isTrigger);
		limit.SendMessage("OnTriggerStay2D", player);
		Assert.False(limit.collider2D.isTrigger);

		// The glass plays Touch on contact with a rock, a tag none of the other checks here treat
		// as special.
		GlassTouched glass = Make("Glass").AddComponent<GlassTouched>();
		glass.anim = Part<Animator>("GlassAnimator");
		glass.SendMessage("OnTriggerEnter2D", rock);
		Assert.Equal(new[] { "Touch" }, Host.Triggers(glass.anim));
	}

	[Fact]
	public void LeavingTheViewHidesAnObjectAndItComesBackOnlyWhileAlive()
	{
		// Each watcher controls a separate object from shown: InvisiableGameObject scales it, and
		// the other three switch it on and off. Three of them read mau from a child component
		// (EnemyHealth, AMonterMove and Car2Shooting); InvisibleRender has none.
		GameObject[] shown = Enumerable.Range(0, 4).Select(i => Make("Shown" + i)).ToArray();
		InvisiableGameObject scaled = Make("Scaled").AddComponent<InvisiableGameObject>();
		EnemyHealth health = Make("Health", scaled.gameObject).AddComponent<EnemyHealth>();
		InvisiableMonstermove monster = Make("Monster").AddComponent<InvisiableMonstermove>();
		AMonterMove move = Make("Move", monster.gameObject).AddComponent<AMonterMove>();
		InvisibleRender render = Make("Render").AddComponent<InvisibleRender>();
		CarInvisiable car = Make("Car").AddComponent<CarInvisiable>();
		EnemyHealth carHealth = Make("CarHealth", car.gameObject).AddComponent<Car2Shooting>();
		carHealth.enabled = false;
		MonoBehaviour[] watchers = { scaled, monster, render, car };
		scaled.thisGameObject = shown[0];
		monster.thisGameObject = shown[1];
		render.thisGameObject = shown[2];
		car.thisGameObject = shown[3];
		Host.Frame();
		// Going out of view zeroes the scale of the first object and deactivates the other three.
		foreach (MonoBehaviour w in watchers)
			w.SendMessage("OnBecameInvisible", null);
		Assert.Equal(Vector3.zero, shown[0].transform.localScale);
		Assert.False(shown[1].activeSelf || shown[2].activeSelf || shown[3].activeSelf);
		// With mau at 0, coming into view brings back only the InvisibleRender object; the others
		// stay hidden.
		health.mau = move.mau = carHealth.mau = 0;
		foreach (MonoBehaviour w in watchers)
			w.SendMessage("OnBecameVisible", null);
		Assert.Equal(Vector3.zero, shown[0].transform.localScale);
		Assert.False(shown[1].activeSelf || shown[3].activeSelf);
		Assert.True(shown[2].activeSelf);
		// With mau at 1 the scaled object returns to scale one, and the monster and car objects
		// are reactivated.
		health.mau = move.mau = carHealth.mau = 1;
		foreach (MonoBehaviour w in watchers)
			w.SendMessage("OnBecameVisible", null);
		Assert.Equal(Vector3.one, shown[0].transform.localScale);
		Assert.True(shown[1].activeSelf && shown[3].activeSelf);
	}

	[Fact]
	public void ALoopedEffectStopsAfterItsDurationOnEveryEnable()
	{
		// The effect is disabled before the auto-stop is added, so its duration starts counting
		// when the effect is enabled again.
		GameObject effect = Make("Effect", null, typeof(CFX_Demo_Translate));
		ParticleSystem inner = Make("Inner", effect, typeof(ParticleSystem)).particleSystem;
		effect.SetActive(false);
		effect.AddComponent<CFX_AutoStopLoopedEffect>().effectDuration = 1f;
		effect.SetActive(true);
		effect.particleSystem.Play();
		inner.Play();
		// At 0.9 s it is still playing. By 1.1 s both its own particle system and the child's have
		// stopped, and the CFX_Demo_Translate on the same object is disabled.
		Host.Run(0.9f);
		Assert.True(effect.particleSystem.isPlaying && effect.GetComponent<CFX_Demo_Translate>().enabled);
		Host.Run(0.2f);
		Assert.False(effect.particleSystem.isPlaying || inner.isPlaying);
		Assert.False(effect.GetComponent<CFX_Demo_Translate>().enabled);
		// Disabling and enabling restarts the one-second count, so the replayed effect stops again
		// within 1.1 s.
		effect.SetActive(false);
		effect.SetActive(true);
		effect.particleSystem.Play();
		Host.Run(1.1f);
		Assert.False(effect.particleSystem.isPlaying);
	}

	[Fact]
	public void EffectsSortOntoTheParticleLayerAndTheBossSortsByHeight()
	{
		sortLayer layer = Make("Sorted").AddComponent<sortLayer>();
		Renderer emitter = Make("Emitter", layer.gameObject, typeof(ParticleEmitter), typeof(Renderer)).GetComponent<Renderer>();
		Enemy1Die die = Make("Enemy1").AddComponent<Enemy1Die>();
		die.dieParticles1 = Make("Particles", null, typeof(ParticleSystem), typeof(Renderer)).particleSystem;
		SortLayerForBoss boss = Make("Boss").AddComponent<SortLayerForBoss>();
		BossFireAttack fire = Make("Fire").AddComponent<BossFireAttack>();
		// Each of the two parents gets twelve child sprites, so the sorting order must reach every
		// renderer under it.
		foreach (MonoBehaviour parent in new MonoBehaviour[] { boss, fire })
			for (int i = 0; i < 12; i++)
				Make("Part" + i, parent.gameObject, typeof(SpriteRenderer));
		// The expected orders fit -100 times the height: 1.5 gives -150 and -0.5 gives 50, for the
		// boss and its fire alike.
		boss.transform.position = new Vector3(0, 1.5f, 0);
		fire.transform.position = new Vector3(0, -0.5f, 0);
		Host.Frame();
		Assert.Equal("particle", emitter.sortingLayerName);
		Assert.All(boss.GetComponentsInChildren<Renderer>(), r => Assert.Equal(-150, r.sortingOrder));
		Assert.All(fire.GetComponentsInChildren<Renderer>(), r => Assert.Equal(50, r.sortingOrder));

		// Die1 starts the death particles between 0.3 and 0.5 s later, on the particle sorting
		// layer.
		die.SendMessage("Die1", null);
		Host.Run(0.3f);
		Assert.False(die.dieParticles1.isPlaying);
		Host.Run(0.2f);
		Assert.True(die.dieParticles1.isPlaying);
		Assert.Equal("particle", die.dieParticles1.renderer.sortingLayerName);
	}

	[Fact]
	public void TheSoundManagerPlaysOneOfItsFirstFourClipsEveryFiveSeconds()
	{
		// Five clips are given, but only the first four ever play. Nothing plays in the first 0.9
		// s; after each further 5 s a clip is playing, and 20 draws cover all four.
		SoundManager sounds = Make("Sounds", null, typeof(AudioSource)).AddComponent<SoundManager>();
		sounds.audioSource = sounds.GetComponent<AudioSource>();
		sounds.audios = Enumerable.Range(0, 5).Select(i => Host.Asset<AudioClip>("clip" + i)).ToArray();
		Host.Run(0.9f);
		Assert.Null(sounds.audioSource.clip);
		var picked = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 20; i++)
		{
			Host.Run(5f);
			Assert.True(sounds.audioSource.isPlaying);
			picked.Add(sounds.audioSource.clip.name);
		}
		Assert.Equal(new[] { "clip0", "clip1", "clip2", "clip3" }, picked.OrderBy(n => n));
	}

	[Fact]
	public void TheFrameCounterShowsTheFramesAveragedOverEachSecond()
	{
		// At 0.5 s the label still reads 0; past the first full second it shows 50, the frames
		// counted in that second.
		FPS fps = Make("FPS").AddComponent<FPS>();
		fps.Text = Part<Text>("Label");
		Host.Run(0.5f);
		Assert.Equal("FPS: 0", fps.Text.text);
		Host.Run(0.6f);
		Assert.Equal("FPS: 50", fps.Text.text);
	}

	[Fact]
	public void TheFreeMoverMovesTenUnitsASecondAndTSpawnsANetworkedCube()
	{
		// Holding D and W for one second moves the mover ten units along both x and y.
		move mover = Make("Mover").AddComponent<move>();
		Host.Hold(KeyCode.D);
		Host.Hold(KeyCode.W);
		Host.Run(1f);
		Host.Release(KeyCode.D);
		Host.Release(KeyCode.W);
		Assert.Equal(new Vector3(10, 10, 0), mover.transform.position);
		Assert.Null(GameObject.Find("Cube(Clone)"));
		// Tapping T creates an object named Cube(Clone) at the mover's position, and the clone
		// holds exactly one component.
		Host.Tap(KeyCode.T);
		GameObject cube = GameObject.Find("Cube(Clone)");
		Assert.Equal(new Vector3(10, 10, 0), cube.transform.position);
		Assert.Single(cube.GetComponentsInChildren<Component>());
	}
}
