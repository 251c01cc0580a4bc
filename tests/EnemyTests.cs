/*
 * Covers the enemy side inside the test host. EnemyHealth and its subclasses take damage from tag
 * tables, die, drop items or energy, and add to quests and experience, while the monster variants,
 * chasers, attackers and pooled bullets are driven by messages and game time. Enemy and Monster
 * build each object inactive, wire its effects, clips and prefabs, then activate it and run a
 * frame. Rewards adds the quest and experience objects before kills are counted, and several tests
 * make the host a server before shots, the boss's flips and chases are checked.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Enemy health and rewards, the monster variants, chasing, attacks and bullets.
public class EnemyTests : EngineTest
{
	/// <summary>
	/// Bullet tags in the same order as the damage table in the first test.
	/// </summary>
	static readonly string[] BulletTags = { "PistolBullet", "SniperBullet", "Bullet", "grenade", "knife", "xSniperBullet", "xBullet", "xPistolBullet" };

	/// <summary>
	/// The object stays inactive while the blood emitters, clips, drop item and the caller's set
	/// action are applied. It is then activated and given one frame, so the component starts with
	/// all of them in place.
	/// </summary>
	static T Enemy<T>(string name, Action<T> set = null) where T : EnemyHealth
	{
		GameObject go = Make(name, null, typeof(Animator), typeof(Collider2D));
		go.SetActive(false);
		T enemy = go.AddComponent<T>();
		enemy.animator = go.GetComponent<Animator>();
		enemy.BloodEnemy1_1 = Part<ParticleEmitter>("Blood1", go);
		enemy.BloodEnemy1_2 = Part<ParticleEmitter>("Blood2", go);
		enemy.enemyDeadClip = new[] { Host.Asset<AudioClip>("dead") };
		enemy.enemyHurtClip = new[] { Host.Asset<AudioClip>("hurt") };
		enemy.item = Prefab("Item", "item");
		if (set != null)
			set(enemy);
		go.SetActive(true);
		Host.Frame();
		return enemy;
	}

	/// <summary>
	/// Experience is reset to 0, so a test can assert the exact total that a kill adds.
	/// </summary>
	static Achieve Rewards()
	{
		Achieve quests = Make("Achieve").AddComponent<Achieve>();
		Make("Ex").AddComponent<GetEx>();
		StaticClass.TotalExOfPlayer = 0;
		Host.Frame();
		return quests;
	}

	/// <summary>
	/// Spawned through the pool, so the test can see whether a hit hands the bullet back (inactive)
	/// or leaves it active.
	/// </summary>
	static GameObject PooledBullet(string tag)
	{
		return Spawner.Spawn(Prefab(tag, tag, typeof(Collider2D)), Vector3.zero, Quaternion.identity);
	}

	[Fact]
	public void EachBulletTagDealsItsAmountWhileAliveAndMostGoBackToThePool()
	{
		// Damage per tag from a health of 5000, matching BulletTags: 180, 350, 50, 1000, 300, 280,
		// 80 and 220.
		int[] damage = { 180, 350, 50, 1000, 300, 280, 80, 220 };
		Rewards();
		for (int i = 0; i < BulletTags.Length; i++)
		{
			EnemyHealth enemy = Enemy<EnemyHealth>("enemy", e => e.mau = 5000);
			GameObject bullet = PooledBullet(BulletTags[i]);
			enemy.SendMessage("OnTriggerEnter2D", bullet.GetComponent<Collider2D>());
			Assert.Equal(5000 - damage[i], enemy.mau);
			// After the hit, grenade, knife, SniperBullet and xSniperBullet stay active; the other
			// four go back to the pool.
			bool kept = BulletTags[i] == "grenade" || BulletTags[i] == "knife" || BulletTags[i].EndsWith("SniperBullet");
			Assert.Equal(kept, bullet.activeSelf);
		}
		// An enemy already at 0 ignores a further hit and stays at 0.
		EnemyHealth dead = Enemy<EnemyHealth>("enemy", e => e.mau = 0);
		dead.SendMessage("OnTriggerEnter2D", Other("Bullet"));
		Assert.Equal(0, dead.mau);
	}

	[Fact]
	public void AKilledEnemyDiesOnceCountsIntoItsQuestsAndGivesItsExperience()
	{
		// The quest flag is saved before Achieve is built.
		PlayerPrefs.SetString("KillEnemy", "True");
		Achieve quests = Rewards();
		// The kill counts under the quest key Enemy4, not 1Enemy4, for an object named
		// Enemy4(Clone).
		EnemyHealth enemy = Enemy<EnemyHealth>("Enemy4(Clone)", e => e.ExOfEnemy = 7);
		// A grenade's 1000 damage kills an enemy at its starting health of 1000. Two frames later
		// it is dead, with Hurt then Die, its collider is off and 7 experience has been added.
		enemy.SendMessage("OnTriggerEnter2D", Other("grenade"));
		Host.Frame();
		Host.Frame();
		Assert.True(enemy.isDie);
		Assert.Equal(new[] { "Hurt", "Die" }, Host.Triggers(enemy.animator));
		Assert.False(enemy.GetComponent<Collider2D>().enabled);
		Assert.Equal(1, quests.mProps["Enemy4"].mValue);
		Assert.Equal(0, quests.mProps["1Enemy4"].mValue);
		Assert.Equal(1, quests.mProps["KillEnemy"].mValue);
		Assert.Equal(7, StaticClass.TotalExOfPlayer);
		// The body is removed between 3.9 and 4.1 s later.
		Host.Run(3.9f);
		Assert.True(enemy != null);
		Host.Run(0.2f);
		Assert.True(enemy == null);
	}

	[Fact]
	public void AboutOneKillInTenDropsAnItemExceptInTheMonsterControlLevelWhichGivesEnergy()
	{
		Rewards();
		// 200 kills at 0 health should drop about 20 items; the range 10 to 30 allows for chance.
		for (int i = 0; i < 200; i++)
			Enemy<EnemyHealth>("enemy1", e => e.mau = 0);
		Host.Frame();
		Assert.InRange(Tagged("item").Length, 10, 30);

		// In the MonsterControl level kills drop nothing and feed the allies' energy instead: 20
		// kills bring it to its maximum of 100.
		Host.Reset();
		Application.LoadLevel("MonsterControl");
		Rewards();
		GetFriendly friends = Make("Friends").AddComponent<GetFriendly>();
		friends.sldEnergy = Part<Slider>("Energy");
		friends.maxEnergy = 100;
		friends.showPressButton = Make("Press");
		Host.Frame();
		for (int i = 0; i < 20; i++)
			Enemy<EnemyHealth>("enemy1", e => e.mau = 0);
		Assert.Empty(Tagged("item"));
		Assert.Equal(100f, friends.energy);
	}

	[Fact]
	public void ABossBarFollowsItsHealth()
	{
		// The expected widths fit 0.88 × health × percent: 1000 × 0.001 gives 0.88, and after 600
		// damage 400 × 0.001 × 0.88 gives 0.352, with the bar's red at 0.6.
		EnemyHealth boss = Enemy<EnemyHealth>("Boss_01", e => { e.isBoss = true; e.percent = 0.001f; e.healthBar = Part<SpriteRenderer>("Bar"); });
		Assert.Equal(0.88f, boss.healthBar.transform.localScale.x, 3);
		boss.TakeDamage(500);
		boss.TakeDamage(100);
		Assert.Equal(0.352f, boss.healthBar.transform.localScale.x, 3);
		Assert.Equal(0.6f, boss.healthBar.material.color.r, 3);
	}

	[Fact]
	public void StayingContactHurtsEveryStepAndElectricityPausesTheChase()
	{
		// With players at 6 and -3, the enemy spends one second moving toward -3, the nearer one.
		Target("Player", 6);
		Target("Player", -3);
		EnemyHealth enemy = Enemy<EnemyHealth>("enemy", e => e.gameObject.AddComponent<EnemyFindPlayer>());
		EnemyFindPlayer chase = enemy.GetComponent<EnemyFindPlayer>();
		Host.Run(1f);
		Assert.InRange(enemy.transform.position.x, -0.6f, -0.2f);
		// Each tag stays twice, and the six stays cost 64 in all; the boss below loses 10 to a
		// single Electric stay.
		foreach (string tag in new[] { "MonsterFriendly", "Electric", "FireOfPlayer" })
		{
			Collider2D other = Other(tag);
			enemy.SendMessage("OnTriggerStay2D", other);
			enemy.SendMessage("OnTriggerStay2D", other);
		}
		Assert.Equal(1000 - 20 - 20 - 24, enemy.mau);
		// Electric contact pauses the chase, and the enemy holds its place for the next 0.5 s.
		Assert.False(chase.isActive);
		Assert.Contains("Hurt", Host.Triggers(enemy.animator));
		Vector3 stopped = enemy.transform.position;
		Rewards();
		Host.Run(0.5f);
		Assert.Equal(stopped, enemy.transform.position);
		// Turning the chase back on does not move a dead enemy.
		chase.isActive = true;
		enemy.TakeDamage(1000);
		Host.Run(0.5f);
		Assert.Equal(stopped, enemy.transform.position);

		EnemyHealth boss = Enemy<EnemyHealth>("boss");
		boss.SendMessage("OnTriggerStay2D", Other("Electric"));
		Assert.Equal(990, boss.mau);
	}

	[Fact]
	public void OneEnemysWrittenStateIsReadBackIntoAnother()
	{
		EnemyHealth first = Enemy<EnemyHealth>("first", e => e.mau = 640);
		first.transform.position = new Vector3(3, 4, 0);
		EnemyHealth second = Enemy<EnemyHealth>("second");
		// WriteState and ReadState carry health and position from one enemy's network view into
		// another's.
		Host.ReadState(second.networkView, Host.WriteState(first.networkView));
		Assert.Equal(640, second.mau);
		Assert.Equal(new Vector3(3, 4, 0), second.transform.position);
	}

	[Fact]
	public void TheBunkerFiresLeftEveryTwoAndAHalfSecondsWhileAlive()
	{
		// bulletSpeed 8 gives a leftward velocity of -8.
		BunkerShooting bunker = Enemy<BunkerShooting>("Bunker", b =>
		{
			b.bullet = Shot("shot");
			b.gunPosition = b.transform;
			b.bulletSpeed = 8;
		});
		// One shot exists by 2.45 s and a second by 2.55 s, so the first is fired at once and the
		// next 2.5 s later; once isDie is set, no more come.
		Host.Run(2.45f);
		GameObject[] shots = Tagged("shot");
		Assert.Single(shots);
		Assert.Equal(-8f, shots[0].rigidbody2D.velocity.x);
		Host.Run(0.1f);
		Assert.Equal(2, Tagged("shot").Length);
		bunker.isDie = true;
		Host.Run(5f);
		Assert.Equal(2, Tagged("shot").Length);
	}

	[Fact]
	public void TheCarDrivesToItsTargetAttacksAfterSixSecondsAndTheServersShotFiresOnEveryPeer()
	{
		// As server, the car first sets Attack between 5.9 and 6.1 s.
		Network.InitializeServer(4, 25000, false);
		Car2Shooting car = Enemy<Car2Shooting>("Car1", c =>
		{
			c.anim = c.animator;
			c.targetPos = Make("Target").transform;
			c.targetPos.position = new Vector3(-10, 0, 0);
			c.bullet = Shot("shot");
			c.gunPosition = c.transform;
		});
		Host.Run(5.9f);
		Assert.DoesNotContain("Attack", Host.Triggers(car.anim));
		Host.Run(0.2f);
		Assert.Contains("Attack", Host.Triggers(car.anim));
		// By about 10.1 s it stands on its target at -10, and a Shoot message fires one shot at -5
		// in x.
		Host.Run(4f);
		Assert.Equal(new Vector3(-10, 0, 0), car.transform.position);
		car.SendMessage("Shoot", null);
		Assert.Equal(-5f, Tagged("shot").Single().rigidbody2D.velocity.x);
	}

	/// <summary>
	/// Built like Enemy, with a chase component added; dynamic lets one helper set these same-named
	/// fields on whichever variant T is.
	/// </summary>
	static T Monster<T>(string name) where T : Monstermove
	{
		GameObject go = Make(name, null, typeof(NetworkView), typeof(Animator), typeof(Collider2D));
		go.SetActive(false);
		T monster = go.AddComponent<T>();
		go.AddComponent<EnemyFindPlayer>();
		dynamic d = monster;
		d.BloodEnemy1_1 = Part<ParticleEmitter>("Blood1", go);
		d.BloodEnemy1_2 = Part<ParticleEmitter>("Blood2", go);
		d.fireHurt = Part<ParticleEmitter>("Fire", go);
		d.enemyDeadClip = new[] { Host.Asset<AudioClip>("dead") };
		d.enemyHurtClip = new[] { Host.Asset<AudioClip>("hurt") };
		d.dieGasAnimation = Prefab("gas", "gas");
		go.SetActive(true);
		Host.Frame();
		return monster;
	}

	/// <summary>
	/// One entering contact per tag, in the order given.
	/// </summary>
	static void Hit(Component target, params string[] tags)
	{
		foreach (string tag in tags)
			target.SendMessage("OnTriggerEnter2D", Other(tag));
	}

	[Fact]
	public void MonsterVariantsTakeDamageByTheirOwnTables()
	{
		Rewards();
		// For AMonterMove, 80 + 50 + 900 = 1030 leaves -30, and the later grenade leaves exactly
		// 0.
		AMonterMove a = Monster<AMonterMove>("a");
		Hit(a, "PistolBullet", "Bullet", "SniperBullet");
		Assert.Equal(1000 - 80 - 50 - 900, a.mau);
		// For Monster5move, 70, 50, 350 and 125 leave 405.
		Monster5move five = Monster<Monster5move>("five");
		Hit(five, "PistolBullet", "Bullet", "SniperBullet", "grenade");
		Assert.Equal(1000 - 70 - 50 - 350 - 125, five.mau);
		// For MonsterMoveRange, 180, 300, 80, 220 and 280, 1060 in all, leave -60.
		MonsterMoveRange range = Monster<MonsterMoveRange>("range");
		Hit(range, "PistolBullet", "knife", "xBullet", "xPistolBullet", "xSniperBullet");
		Assert.Equal(1000 - 180 - 300 - 80 - 220 - 280, range.mau);
		Hit(a, "grenade");
		Assert.Equal(0, a.mau);
	}

	[Fact]
	public void APlainDeathGoesAfterFourSecondsAndAnElectricOneStaysFourLonger()
	{
		// A grenade death sets Die and turns off the collider, and the body is gone by 4.1 s. An
		// Electric death at 10 health plays DieElectric, and that body lasts until between 4.1 and
		// 8.1 s.
		AMonterMove plain = Monster<AMonterMove>("plain");
		Hit(plain, "grenade");
		Host.Frame();
		Assert.True(plain.isDie);
		Assert.Contains("Die", Host.Triggers(plain.GetComponent<Animator>()));
		Assert.False(plain.GetComponent<Collider2D>().enabled);
		Monster5move shocked = Monster<Monster5move>("shocked");
		shocked.mau = 10;
		shocked.SendMessage("OnTriggerStay2D", Other("Electric"));
		Host.Frame();
		Assert.Contains("DieElectric", Host.Triggers(shocked.GetComponent<Animator>()));
		Host.Run(4.1f);
		Assert.True(plain == null);
		Assert.True(shocked != null);
		Host.Run(4f);
		Assert.True(shocked == null);
	}

	[Fact]
	public void AGasDeathPlaysTheEffectMirroredWithTheMonsterAndHidesItUntilItGoes()
	{
		Rewards();
		// At 12 health, one FireOfPlayer contact kills each monster and lights its fire emitter.
		AMonterMove facing = Monster<AMonterMove>("facing");
		AMonterMove mirrored = Monster<AMonterMove>("mirrored");
		mirrored.transform.localScale = new Vector3(-1, 1, 1);
		MonsterMoveRange range = Monster<MonsterMoveRange>("range");
		foreach (Monstermove m in new Monstermove[] { facing, mirrored, range })
		{
			m.mau = 12;
			m.SendMessage("OnTriggerStay2D", Other("FireOfPlayer"));
			Assert.True(((dynamic)m).fireHurt.emit);
		}
		// The first two gas effects copy their monsters' facing, 1 and -1. The mirrored monster is
		// then scaled to zero, and the ranged one loses its collider.
		Host.Frame();
		GameObject[] effects = Tagged("gas");
		Assert.Equal(new[] { 1f, -1f }, effects.Take(2).Select(e => e.transform.localScale.x));
		Assert.True(facing.isDie && mirrored.isDie && range.isDie);
		Assert.Equal(Vector3.zero, mirrored.transform.localScale);
		Assert.False(range.GetComponent<Collider2D>().enabled);
		// The bodies remain at 3.9 s and are gone by 6.1 s, along with all gas effects.
		Host.Run(3.9f);
		Assert.True(facing != null && range != null);
		Host.Run(2.2f);
		Assert.Empty(Tagged("gas"));
		Assert.True(facing == null && range == null);
	}

	[Fact]
	public void ElectricContactPausesTheChaseUntilHalfASecondAfterTheLast()
	{
		MonsterMoveRange range = Monster<MonsterMoveRange>("range");
		EnemyFindPlayer chase = range.GetComponent<EnemyFindPlayer>();
		// Electric sets isHurtElectric and pauses the chase; both clear between 0.4 and 0.6 s
		// after the single contact.
		range.SendMessage("OnTriggerStay2D", Other("Electric"));
		Assert.False(chase.isActive);
		Assert.True(range.GetComponent<Animator>().GetBool("isHurtElectric"));
		Host.Run(0.4f);
		Assert.False(chase.isActive);
		Host.Run(0.2f);
		Assert.True(chase.isActive);
		Assert.False(range.GetComponent<Animator>().GetBool("isHurtElectric"));
	}

	[Fact]
	public void AMonstersPositionAndHealthSyncIntoAnotherCopy()
	{
		// State written from a Monster5move reads into an AMonterMove: health 300 and position
		// (-2, 1, 0).
		Monster5move first = Monster<Monster5move>("first");
		first.mau = 300;
		first.transform.position = new Vector3(-2, 1, 0);
		AMonterMove second = Monster<AMonterMove>("second");
		Host.ReadState(second.networkView, Host.WriteState(first.networkView));
		Assert.Equal(300, second.mau);
		Assert.Equal(new Vector3(-2, 1, 0), second.transform.position);
	}

	/// <summary>
	/// A tagged target at (x, y) with a NetworkView.
	/// </summary>
	static GameObject Target(string tag, float x, float y = 0)
	{
		GameObject go = Make(tag, null, typeof(NetworkView));
		go.tag = tag;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	[Fact]
	public void AMonsterChasesTheNearestPlayerFacingItAndStopsOnceDeadOrShocked()
	{
		// Of players at 10 and -5, the monster turns to -5 (scale -1) and moves toward it. Once
		// the far one moves to 1, that player is the nearer and the monster faces right.
		GameObject far = Target("Player", 10);
		Target("Player", -5);
		AMonterMove monster = Monster<AMonterMove>("monster");
		EnemyFindPlayer chase = monster.GetComponent<EnemyFindPlayer>();
		Host.Run(1f);
		Assert.Equal(-1f, monster.transform.localScale.x);
		Assert.InRange(monster.transform.position.x, -1f, -0.5f);
		far.transform.position = new Vector3(1, 0, 0);
		Host.Run(2f);
		Assert.Equal(1f, monster.transform.localScale.x);
		// Pausing the chase stops the monster; resuming it while isDie is set still leaves the
		// monster where it stopped.
		chase.isActive = false;
		Vector3 stopped = monster.transform.position;
		Host.Run(0.5f);
		chase.isActive = true;
		monster.isDie = true;
		Host.Run(0.5f);
		Assert.Equal(stopped, monster.transform.position);
	}

	[Fact]
	public void OtherChasersEaseTowardTheirNearestTarget()
	{
		// The flipping enemy heads for the Player at 6, the friendly monster for the monster at -7
		// (facing -1), and the Enermy at 24 for the Player at 20.
		Target("Player", 6);
		EnemyHealth health = Enemy<EnemyHealth>("flipper");
		health.gameObject.AddComponent<EnemyFlip>();
		FriendlyMonsterMove friend = Make("Friend").AddComponent<FriendlyMonsterMove>();
		friend.gameObject.AddComponent<AIFindEnemy>();
		Target("monster", -7);
		Target("Player", 20);
		Enermy enermy = Make("Enermy", null, typeof(NetworkView), typeof(Animator)).AddComponent<Enermy>();
		enermy.transform.position = new Vector3(24, 0, 0);
		Host.Run(1f);
		Assert.InRange(health.transform.position.x, 0.5f, 1.5f);
		Assert.InRange(friend.transform.position.x, -1.5f, -0.5f);
		Assert.Equal(-1f, friend.transform.localScale.x);
		Assert.Equal(-1f, enermy.transform.localScale.x);
		// The Enermy moves exactly one unit in the second, 24 to 23, facing -1.
		Assert.Equal(23f, enermy.transform.position.x, 3);
		// A dead chaser stays where it is.
		health.isDie = true;
		Vector3 still = health.transform.position;
		Host.Run(0.5f);
		Assert.Equal(still, health.transform.position);
	}

	[Fact]
	public void TheServersBossPicksAPlayerFlipsOnEveryPeerMovesToItAndDropsItsObject()
	{
		// As server, the boss takes the Player at (-7, 2) as its target.
		Network.InitializeServer(4, 25000, false);
		GameObject player = Target("Player", -7, 2);
		GameObject boss = Make("Boss", null, typeof(Animator), typeof(Collider2D));
		boss.SetActive(false);
		BossChasing chase = boss.AddComponent<BossChasing>();
		chase.Fart = Make("Fart", boss);
		chase.a = Prefab("drop", "drop");
		chase.anim = boss.GetComponent<Animator>();
		boss.AddComponent<EnemyHealth>().animator = chase.anim;
		boss.SetActive(true);
		// By 2.1 s the boss faces left, its Fart child is turned 180 degrees, Attack has fired
		// once and the drop object lies at the player's position; 3.4 s later the boss is between
		// -4 and -3 in x.
		Host.Run(2.1f);
		Assert.Equal(-1f, boss.transform.localScale.x);
		Assert.Equal(180f, chase.Fart.transform.localEulerAngles.z, 2);
		Assert.Equal(new[] { "Attack" }, Host.Triggers(chase.anim));
		Assert.Equal(player.transform.position, GameObject.FindWithTag("drop").transform.position);
		Host.Run(3.4f);
		Assert.InRange(boss.transform.position.x, -4f, -3f);
	}

	[Fact]
	public void TheServersBossFollowerChasesBreathesFireStrikesAndThrowsGrenades()
	{
		Network.InitializeServer(4, 25000, false);
		GameObject player = Target("Player", 10);
		GameObject boss = Make("Boss", null, typeof(Animator), typeof(NetworkView));
		boss.SetActive(false);
		BossFollow follow = boss.AddComponent<BossFollow>();
		follow.Fire = Make("Fire", boss, typeof(ParticleEmitter), typeof(Renderer)).GetComponent<ParticleEmitter>();
		follow.grenade = Prefab("grenade", "grenade");
		boss.AddComponent<EnemyHealth>().animator = boss.GetComponent<Animator>();
		boss.SetActive(true);
		// The boss closes in on the player at 10. With the player 3 units ahead, it sets
		// AttackFire and puts its fire on the particle layer.
		Host.Run(1f);
		Assert.InRange(boss.transform.position.x, 0.5f, 3f);
		player.transform.position = boss.transform.position + new Vector3(3, 0, 0);
		Host.Frame();
		Assert.True(boss.GetComponent<Animator>().GetBool("AttackFire"));
		Assert.Equal("particle", follow.Fire.renderer.sortingLayerName);
		// With the player 1 unit ahead, it switches from AttackFire to Attack within 2.1 s, and
		// over the next 14 s it throws one grenade.
		player.transform.position = boss.transform.position + new Vector3(1, 0, 0);
		Host.Run(2.1f);
		Assert.False(boss.GetComponent<Animator>().GetBool("AttackFire"));
		Assert.True(boss.GetComponent<Animator>().GetBool("Attack"));
		Host.Run(14f);
		Assert.Single(Tagged("grenade"));

		// Once the host is no longer server, the boss clears Attack within 3 s.
		Network.Disconnect(200);
		Host.Run(3f);
		Assert.False(boss.GetComponent<Animator>().GetBool("Attack"));
	}

	[Fact]
	public void PathWalkersAndDriftersMoveWithinTheirWay()
	{
		EnemyHealth walker = Enemy<EnemyHealth>("walker");
		AIMoving moving = walker.gameObject.AddComponent<AIMoving>();
		// Both path points sit at x 4; the walker is between 2 and 4 after 4.9 s.
		moving.path = new[] { Target("point", 4).transform, Target("point", 4).transform };
		HumanAIMove drifter = Make("Drifter").AddComponent<HumanAIMove>();
		drifter.moveSpeed = 20;
		// The drifter has not moved at 4.9 s. After 20 s more it has left the origin but stays
		// within x ±7.5 and y ±5.5.
		Host.Run(4.9f);
		Assert.Equal(Vector3.zero, drifter.transform.position);
		Assert.InRange(walker.transform.position.x, 2f, 4f);
		Host.Run(20f);
		Assert.InRange(drifter.transform.position.x, -7.5f, 7.5f);
		Assert.InRange(drifter.transform.position.y, -5.5f, 5.5f);
		Assert.NotEqual(Vector3.zero, drifter.transform.position);
	}

	/// <summary>
	/// A prefab with a Rigidbody2D, tagged so spawned shots can be counted and their velocity read.
	/// </summary>
	static GameObject Shot(string tag) { return Prefab(tag, tag, typeof(Rigidbody2D)); }

	[Fact]
	public void ContactAttacksSetTheirAnimationsOncePerContact()
	{
		// All three attackers share one animator, so each check reads the flags they set on it.
		Animator animator = Part<Animator>("Animator");
		EnemyAttack attack = Make("Attack", null, typeof(NetworkView)).AddComponent<EnemyAttack>();
		attack.animator = animator;
		MeleeAttack melee = Make("Melee").AddComponent<MeleeAttack>();
		melee.anim = animator;
		Fart fart = Make("Fart").AddComponent<Fart>();
		fart.anim = animator;
		Collider2D player = Other("Player");
		// Staying contact with a Friendly sets isWalkAttack, and a Player leaving clears it. The
		// melee Attack flag is set when a Player enters and cleared by TurnOff. Fart ignores a
		// monster and plays once for a Player.
		attack.SendMessage("OnTriggerStay2D", Other("Friendly"));
		Assert.True(animator.GetBool("isWalkAttack"));
		attack.SendMessage("OnTriggerExit2D", player);
		Assert.False(animator.GetBool("isWalkAttack"));
		melee.SendMessage("OnTriggerEnter2D", player);
		Assert.True(animator.GetBool("Attack"));
		melee.SendMessage("TurnOff", null);
		Assert.False(animator.GetBool("Attack"));
		fart.SendMessage("OnTriggerEnter2D", Other("monster"));
		fart.SendMessage("OnTriggerEnter2D", player);
		Assert.Equal(new[] { "Fart" }, Host.Triggers(animator));
	}

	[Fact]
	public void TheJumperShootsDownOnceASecondWhileAPlayerStaysAndOnlyTheServerSendsTheShot()
	{
		// As server, 60 frames of a staying Player give two shotup triggers and two downward
		// shots, each between 7.9 and 13.1 in x and between 10 and 16 in y.
		Network.InitializeServer(4, 25000, false);
		Monster05Attack jumper = Make("Jumper", null, typeof(Animator)).AddComponent<Monster05Attack>();
		jumper.animator = jumper.GetComponent<Animator>();
		jumper.bulletDown = Shot("down");
		jumper.transform.position = new Vector3(10, 0, 0);
		Collider2D player = Other("Player");
		for (int i = 0; i < 60; i++)
		{
			jumper.SendMessage("OnTriggerStay2D", player);
			Host.Frame();
		}
		Assert.Equal(new[] { "shotup", "shotup" }, Host.Triggers(jumper.animator));
		Assert.Equal(2, Tagged("down").Length);
		Assert.All(Tagged("down"), s => Assert.True(s.transform.position.x > 7.9f && s.transform.position.x < 13.1f && s.transform.position.y >= 10f && s.transform.position.y <= 16f));

		// After disconnecting, 1.2 s more of staying adds one trigger but no shot.
		Network.Disconnect(200);
		Stay(jumper, player, 1.2f);
		Assert.Equal(3, Host.Triggers(jumper.animator).Count);
		Assert.Equal(2, Tagged("down").Length);
	}

	[Fact]
	public void TheGrenadeThrowerTurnsToThePlayerAndThrowsOnceInAWhile()
	{
		GameObject soldier = Make("SS", null, typeof(Animator));
		soldier.AddComponent<AMonterMove>();
		variable_isPlay state = soldier.AddComponent<variable_isPlay>();
		// isLeft starts true; two stays turn it false and mirror the soldier to -1.
		state.isLeft = true;
		Attack_ss2 thrower = Make("Collider_left", soldier).AddComponent<Attack_ss2>();
		thrower.animator = soldier.GetComponent<Animator>();
		thrower.grenade_ss = Shot("ssGrenade");
		thrower.character = soldier;
		thrower.SS = soldier;
		Host.Frame();
		Collider2D player = Other("Player");
		thrower.SendMessage("OnTriggerStay2D", player);
		thrower.SendMessage("OnTriggerStay2D", player);
		Assert.False(state.isLeft);
		Assert.Equal(-1f, soldier.transform.localScale.x);
		// The grenade appears within 0.25 s with no y rotation; a new stay 1.45 s in brings a
		// second trigger.
		Host.Run(0.25f);
		Assert.Equal(0f, Tagged("ssGrenade").Single().transform.rotation.eulerAngles.y);
		Host.Run(1.2f);
		thrower.SendMessage("OnTriggerStay2D", player);
		Assert.Equal(2, Host.Triggers(thrower.animator).Count);
	}

	[Fact]
	public void TheSoldierFacesThePlayerAndFiresFromItsFireGunStateTheWayItFaces()
	{
		GameObject soldier = Make("SS", null, typeof(Animator));
		soldier.AddComponent<AMonterMove>();
		variable fire = soldier.AddComponent<variable>();
		fire.animator = soldier.GetComponent<Animator>();
		fire.SS = soldier;
		fire.bullet = Shot("ssBullet");
		fire.gunPosition = soldier.transform;
		fire.bulletSpeed = 6;
		Attack_ss_soldier side = Make("Collider_right", soldier).AddComponent<Attack_ss_soldier>();
		side.animator = fire.animator;
		side.gameObjectMove = soldier;
		Host.Frame();
		Collider2D player = Other("Player");
		side.SendMessage("OnTriggerStay2D", player);
		side.SendMessage("OnTriggerStay2D", player);
		Assert.False(fire.isLeftFire);
		Assert.Equal(-1f, soldier.transform.localScale.x);
		// Shots come from the FireGun state: none by 0.28 s, one by 0.34 s. The shot moves at +6
		// while its rotation points its right side toward -x.
		Host.SetAnimatorState(fire.animator, "FireGun");
		Host.Run(0.28f);
		Assert.Empty(Tagged("ssBullet"));
		Host.Run(0.06f);
		GameObject shot = Tagged("ssBullet").Single();
		Assert.Equal(6f, shot.rigidbody2D.velocity.x);
		Assert.True((shot.transform.rotation * Vector3.right).x < 0f);
	}

	[Fact]
	public void GunmenFireEveryTwoSecondsWithTheirWeaponTypeAndAnimationShotsFollowTheFacing()
	{
		GameObject man = Make("Gunman", null, typeof(Animator));
		GameObject body = Make("Body", man);
		// Five plain parts come before Guns under Body, and Pistol sits at local (2, 0, 0), where
		// the first shot starts.
		for (int i = 0; i < 5; i++)
			Make("Part" + i, body);
		GameObject guns = Make("Guns", body);
		Make("Gun", guns).transform.localPosition = new Vector3(1, 0, 0);
		Make("Pistol", guns).transform.localPosition = new Vector3(2, 0, 0);
		man.SetActive(false);
		HumanAIAttack gunman = man.AddComponent<HumanAIAttack>();
		gunman.weaponType = "Pistol";
		gunman.pistolBullet = Shot("pistolShot");
		man.SetActive(true);
		// In 4.1 s the pistol fires three times, every two seconds from the start, at speed 10,
		// with one FirePistol trigger per shot.
		Host.Run(4.1f);
		GameObject[] shots = Tagged("pistolShot");
		Assert.Equal(3, shots.Length);
		Assert.All(shots, shot => Assert.Equal(10f, shot.rigidbody2D.velocity.x));
		Assert.Equal(new Vector3(2, 0, 0), shots[0].transform.position);
		Assert.Equal(3, Host.Triggers(man.GetComponent<Animator>()).Count(t => t == "FirePistol"));

		// Under a tank mirrored to -1, an Attack message fires the shell at -5 in x.
		Network.InitializeServer(4, 25000, false);
		GameObject tank = Make("Tank");
		tank.transform.localScale = new Vector3(-1, 1, 1);
		ShootFromAnim cannon = Make("Cannon", tank, typeof(NetworkView)).AddComponent<ShootFromAnim>();
		cannon.bullet = Shot("shell");
		cannon.gunPosition = cannon.transform;
		cannon.parentObject = tank.transform;
		cannon.SendMessage("Attack", null);
		Assert.Equal(-5f, Tagged("shell").Single().rigidbody2D.velocity.x);
	}

	[Fact]
	public void RangeCollidersSetAndClearTheEnemysFlagsAndTargets()
	{
		Enemymove enemy = Make("Enemy").AddComponent<Enemymove>();
		ColAttackMelee melee = Make("Melee", enemy.gameObject).AddComponent<ColAttackMelee>();
		Col_T2Melee t2 = Make("T2", enemy.gameObject).AddComponent<Col_T2Melee>();
		colAttackShotting shooting = Make("Shooting", enemy.gameObject).AddComponent<colAttackShotting>();
		Host.Frame();
		// The second argument names the collider's object; GameObject1 and GameObject3 tell
		// playerAttack and playerAttack1 apart.
		Collider2D first = Other("Player", "GameObject1");
		Collider2D third = Other("Player", "GameObject3");
		Collider2D soda = Other("Soda", "GameObject");
		// Melee range ignores Soda. GameObject1 entering goes into playerAttack, and GameObject3
		// staying goes into playerAttack1; the first one leaving clears both the flag and
		// playerAttack.
		melee.SendMessage("OnTriggerEnter2D", soda);
		Assert.False(enemy.isInMeling);
		melee.SendMessage("OnTriggerEnter2D", first);
		melee.SendMessage("OnTriggerStay2D", third);
		Assert.True(enemy.isInMeling);
		Assert.Same(first.gameObject, enemy.playerAttack);
		Assert.Same(third.gameObject, enemy.playerAttack1);
		melee.SendMessage("OnTriggerExit2D", first);
		Assert.False(enemy.isInMeling);
		Assert.Null(enemy.playerAttack);

		// The T2 melee flag is set by any tag, Soda included, and cleared when the Player leaves.
		t2.SendMessage("OnTriggerEnter2D", soda);
		Assert.True(enemy.IsT2_Melee);
		t2.SendMessage("OnTriggerExit2D", first);
		Assert.False(enemy.IsT2_Melee);

		// The shooting flag is set by Soda but cleared only when GameObject3 leaves, which also
		// clears playerAttack1.
		shooting.SendMessage("OnTriggerEnter2D", soda);
		Assert.True(enemy.Isshoot);
		shooting.SendMessage("OnTriggerExit2D", soda);
		Assert.True(enemy.Isshoot);
		shooting.SendMessage("OnTriggerExit2D", third);
		Assert.False(enemy.Isshoot);
		Assert.Null(enemy.playerAttack1);
	}

	/// <summary>
	/// Each bullet type has a public lifeTime field, set here by reflection so one helper serves
	/// all three.
	/// </summary>
	static GameObject Bullet<T>(float lifeTime) where T : MonoBehaviour
	{
		GameObject prefab = Shot("round");
		prefab.AddComponent<T>();
		typeof(T).GetField("lifeTime").SetValue(prefab.GetComponent<T>(), lifeTime);
		return prefab;
	}

	[Fact]
	public void BulletsGoBackToThePoolAfterTheirLifetimeFromEachEnableAndAreReused()
	{
		// The prefab exists 1 s before the spawn, yet the bullet's life counts from its own
		// enable: still active at 0.45 s, back in the pool by 0.55 s.
		GameObject prefab = Bullet<Bullet>(0.5f);
		Host.Run(1f);
		GameObject bullet = Spawner.Spawn(prefab, Vector3.zero, Quaternion.identity);
		Host.Run(0.45f);
		Assert.True(bullet.activeSelf);
		Host.Run(0.1f);
		Assert.False(bullet.activeSelf);
		Host.Run(1f);
		// Spawning again returns the same pooled object at the new position with its lifetime
		// restarted; a wall contact returns it within 0.04 s.
		Assert.Same(bullet, Spawner.Spawn(prefab, Vector3.one, Quaternion.identity));
		Assert.Equal(Vector3.one, bullet.transform.position);
		Host.Run(0.45f);
		Assert.True(bullet.activeSelf);
		bullet.SendMessage("OnTriggerEnter2D", Other("wall"));
		Host.Run(0.04f);
		Assert.False(bullet.activeSelf);
	}

	[Fact]
	public void EnemyAndSniperBulletsStopAtTheirOwnTargets()
	{
		GameObject enemyBullet = Spawner.Spawn(Bullet<EnemyBullet>(5f), Vector3.zero, Quaternion.identity);
		GameObject sniperBullet = Spawner.Spawn(Bullet<SniperBullet>(5f), Vector3.zero, Quaternion.identity);
		Collider2D player = Other("Player");
		// An enemy bullet stops on a Player; a sniper bullet passes the Player and stops only on a
		// wall.
		enemyBullet.SendMessage("OnTriggerEnter2D", player);
		sniperBullet.SendMessage("OnTriggerEnter2D", player);
		Host.Run(0.04f);
		Assert.False(enemyBullet.activeSelf);
		Assert.True(sniperBullet.activeSelf);
		sniperBullet.SendMessage("OnTriggerEnter2D", Other("wall"));
		Host.Run(0.04f);
		Assert.False(sniperBullet.activeSelf);
	}

	[Fact]
	public void ABossBulletRelaunchesAlongItsUpOnEveryEnableAndGoesBackToThePoolItsLifetimeAfter()
	{
		GameObject prefab = Bullet<BulletBoss>(1f);
		// Rotated 90 degrees about z, the bullet's up points to -x, so it moves at -10 in x;
		// respawned unrotated, it moves at +10 in y.
		GameObject shot = Spawner.Spawn(prefab, Vector3.zero, Quaternion.Euler(0, 0, 90));
		Assert.Equal(-10f, shot.rigidbody2D.velocity.x, 3);
		Host.Run(0.6f);
		// Returning the bullet early and respawning it restarts its one-second life: active at 0.9
		// s, gone at 1.1 s, and the pool hands back the same object.
		Spawner.Destroy(shot);
		Assert.Same(shot, Spawner.Spawn(prefab, Vector3.zero, Quaternion.identity));
		Assert.Equal(10f, shot.rigidbody2D.velocity.y, 3);
		Host.Run(0.9f);
		Assert.True(shot.activeSelf);
		Host.Run(0.2f);
		Assert.False(shot.activeSelf);
		Assert.Same(shot, Spawner.Spawn(prefab, Vector3.zero, Quaternion.identity));
	}
}
