/*
 * Runs the player-side components frame by frame through the Host test double. It covers the
 * keyboard soldier's movement, health and death; the Mech_Gun weapons with ammo, reloading, slots
 * and grenades; and damage by tag to the pilot, the monster-control player, the gunner and its
 * ally. It also covers the knife, death and crosshair key actions. Helpers build each rig on an
 * inactive object, wire its fields, activate it and run one frame. The constructor creates the
 * shared scene objects the tests read, and tests reset any statics they change.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The soldier, its weapons, damage taken, the monster-control player, the allied gunners and the
// key actions.
public class PlayerTests : EngineTest
{
	public PlayerTests()
	{
		// A null difficulty gives default health. Tests that set it leave it behind, so it is
		// cleared here.
		StaticClass.difficulty = null;
		Make("HealthBar", null, typeof(SpriteRenderer));
		Make("Network").AddComponent<NetworkConnection>();
		// uiGameOver gets five children, and the death tests read which of them are scaled to 1.
		GameObject over = Make("uiGameOver");
		for (int i = 0; i < 5; i++)
			Make("Part" + i, over);
		// The save-me screen starts hidden at zero scale, and a local death scales it to one.
		Make("UI_SaveMe").transform.localScale = Vector3.zero;
		// The joystick is found by its tag, and a local death removes it.
		Make("JoyStick").tag = "joy_stick";
		Part<Text>("currentBulletText");
		Part<Text>("totalBulletText");
		Part<Text>("currentGrenadeText");
	}

	static T Soldier<T>(bool remote = false) where T : Player1
	{
		GameObject root = Make("Soldier", null, typeof(NetworkView), typeof(Animator));
		// Unity calls Awake and OnEnable on an inactive object only when it is activated, so
		// start-up code sees the wired fields.
		root.SetActive(false);
		// A remote NetworkView makes this soldier another peer's copy.
		if (remote)
			Host.SetRemote(root.networkView);
		T soldier = root.AddComponent<T>();
		soldier.ObjectMove = root;
		soldier.speed = 2f;
		soldier.animator = root.GetComponent<Animator>();
		soldier.otherPlayer = Part<SpriteRenderer>("Title", root);
		soldier.WalkClips = new[] { Host.Asset<AudioClip>("step") };
		root.SetActive(true);
		Host.Frame();
		return soldier;
	}

	static void Hold(params KeyCode[] keys) { foreach (KeyCode k in keys) Host.Hold(k); }
	static void Release(params KeyCode[] keys) { foreach (KeyCode k in keys) Host.Release(k); }

	[Fact]
	public void TheSoldierMovesAndFlipsWithItsKeysAndAnimatesWalkingAndIdling()
	{
		Player1 soldier = Soldier<Player1>();
		Transform body = soldier.transform;
		// At speed 2, one second with D held moves the soldier 2 units right.
		Hold(KeyCode.D);
		Host.Run(1f);
		Assert.Equal(2f, body.position.x, 2);
		Assert.True(soldier.animator.GetBool("isWalk"));
		Release(KeyCode.D);
		// Half a second of A and W moves by (-1, +1), from (2, 0) to (1, 1), and flips the x scale
		// to -1.
		Hold(KeyCode.A, KeyCode.W);
		Host.Run(0.5f);
		Assert.Equal(-1f, body.localScale.x);
		Assert.True(soldier.isTurnLeft);
		Assert.Equal(new Vector3(1f, 1f, 0f), body.position);
		Release(KeyCode.A, KeyCode.W);
		Host.Frame();
		Assert.False(soldier.animator.GetBool("isWalk"));
		// Half a second of S brings y from 1 back to 0.
		Hold(KeyCode.S);
		Host.Run(0.5f);
		Assert.Equal(0f, body.position.y, 2);
	}

	[Fact]
	public void TheFirstMoveWhileTheStickTipRunsMarksItDone()
	{
		// With the tip at step 1, standing still leaves is_tip_stick at 1, and the first move sets
		// it to 2.
		Static_tip_start.is_tip_stick = 1;
		Static_tip_start.step = 1;
		Soldier<Player1>();
		Host.Frame();
		Assert.Equal(1, Static_tip_start.is_tip_stick);
		Hold(KeyCode.W);
		Host.Frame();
		Assert.Equal(2, Static_tip_start.is_tip_stick);
	}

	[Fact]
	public void DifficultyScalesTheStartingHealthAndTheBarFollowsHealth()
	{
		// Easy starts the soldier at 300 health and Hard at 50.
		StaticClass.difficulty = "Easy";
		Assert.Equal(300f, Soldier<Player1>().currentHealth);
		StaticClass.difficulty = "Hard";
		Assert.Equal(50f, Soldier<Player1>().currentHealth);
		StaticClass.difficulty = null;
		Player1 soldier = Soldier<Player1>();
		// The test expects 75 damage to set the bar's x scale to 0.22 and its red channel to 0.75.
		soldier.TakeDamage(75);
		Host.Frame();
		SpriteRenderer bar = GameObject.Find("HealthBar").GetComponent<SpriteRenderer>();
		Assert.Equal(0.22f, bar.transform.localScale.x, 3);
		Assert.Equal(0.75f, bar.material.color.r, 3);
	}

	[Fact]
	public void OtherPeersGetTheSoldiersLevelIcon()
	{
		// With Level 15 only the remote copy gets a level icon, icon_lvl_20, through the buffered
		// call. The owner's sprite stays unset.
		PlayerPrefs.SetString("Level", "15");
		Player1 soldier = Soldier<Player1>();
		Player1 copy = Soldier<Player1>(remote: true);
		Assert.Null(soldier.otherPlayer.sprite);
		Host.DeliverBuffered(soldier.networkView, copy.networkView);
		Assert.Equal("icon_lvl_20", copy.otherPlayer.sprite.name);
	}

	[Fact]
	public void DeathPlaysDieOnceAndOnItsOwnPeerAddsThreeSaveMesAndShowsTheSaveMeScreenThreeSecondsLater()
	{
		StaticVariable.number_save_me = 0;
		StaticVariable.is_save_me = false;
		Player1 soldier = Soldier<Player1>();
		Player1 copy = Soldier<Player1>(remote: true);
		// A remote copy's death only removes the copy within 3.1 s. The save-me count, joystick
		// and save-me screen stay unchanged.
		copy.SendMessage("PlayerDie", null);
		Host.Run(3.1f);
		// Unity's overloaded == reports a destroyed object as null, which is how these tests check
		// removal.
		Assert.True(copy == null);
		Assert.Equal(0, StaticVariable.number_save_me);
		Assert.NotNull(GameObject.FindWithTag("joy_stick"));
		Assert.Equal(Vector3.zero, GameObject.Find("UI_SaveMe").transform.localScale);

		// The second hit lands on a dead soldier and fires no second Die, yet the save-me count
		// still becomes 3.
		soldier.TakeDamage(100);
		soldier.TakeDamage(10);
		Assert.Single(Host.Triggers(soldier.animator), t => t == "Die");
		Assert.Equal(3, StaticVariable.number_save_me);
		// Removal falls between 2.9 s and 3.1 s after death, and at that point the joystick goes
		// and the save-me screen appears.
		Host.Run(2.9f);
		Assert.True(soldier != null);
		Host.Run(0.2f);
		Assert.True(soldier == null);
		Assert.Null(GameObject.FindWithTag("joy_stick"));
		Assert.True(StaticVariable.is_save_me);
		Assert.Equal(Vector3.one, GameObject.Find("UI_SaveMe").transform.localScale);
	}

	static Mech_Gun Gun(bool mech = false)
	{
		// isReloadGun is static and shared, so it is reset before each new gun.
		Mech_Gun.isReloadGun = false;
		Mech_Player1 soldier = Soldier<Mech_Player1>();
		soldier.isMech = mech;
		GameObject body = Make("Gun", soldier.gameObject, typeof(NetworkView), typeof(SpriteRenderer), typeof(AudioSource));
		// The five muzzles sit at local (i, 1, 0). The pistol shot is expected at (1, 1, 0), the
		// second muzzle.
		for (int i = 0; i < 5; i++)
			Make("Muzzle" + i, body).transform.localPosition = new Vector3(i, 1, 0);
		body.SetActive(false);
		Mech_Gun gun = body.AddComponent<Mech_Gun>();
		gun.player1 = soldier;
		gun.animatorPlayer = soldier.animator;
		gun.animatorMech = Part<Animator>("MechAnimator", soldier.gameObject);
		// Each name must match a public field of Mech_Gun. GetField returns null for any other
		// name, and SetValue then throws.
		foreach (string name in new[] { "bullet", "pistolBullet", "sniperBullet", "grenade", "shells", "rocketMech" })
		{
			typeof(Mech_Gun).GetField(name).SetValue(gun, Prefab(name, name, typeof(Rigidbody2D)));
		}
		gun.muzzleFlash = Make("Flash", body);
		gun.muzzleFlash1 = Make("Flash1", body);
		gun.electricParticle = Part<ParticleSystem>("Electric", body);
		gun.GasParticle = Part<ParticleSystem>("Gas", body);
		// All four firing points share one transform in this rig.
		gun.transformRocketMech = gun.shellGunFront = gun.bulletGunFront = gun.bulletGunBack = Make("MechGun", soldier.gameObject).transform;
		gun.outBulletClip = Host.Asset<AudioClip>("empty");
		body.SetActive(true);
		Host.Frame();
		return gun;
	}

	[Fact]
	public void TheEquippedWeaponsLoadWithDefaultsAndTheTextsShowTheCounts()
	{
		// The Pistol pref puts item 303 in the second slot, and the other slots keep 1, 401, 701
		// and 702.
		PlayerPrefs.SetString("Pistol", "303");
		Mech_Gun gun = Gun();
		Assert.Equal(new[] { 1, 303, 401, 701, 702 }, gun.Weapon.Take(5).Select(w => w.itemId));
		// The SMG starts with 32 in the magazine and 100 in reserve, and the grenade count is 10.
		Assert.Equal(32, gun.currentBulet);
		Assert.Equal(100, gun.totalBulet);
		Host.Frame();
		Assert.Equal("32", GameObject.Find("currentBulletText").GetComponent<Text>().text);
		Assert.Equal("100", GameObject.Find("totalBulletText").GetComponent<Text>().text);
		Assert.Equal("10", GameObject.Find("currentGrenadeText").GetComponent<Text>().text);
		Assert.Equal("german_gun_subm_default", gun.GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void HoldingJFiresSmgBulletsThroughThePoolEachLoweringTheMagazine()
	{
		Mech_Gun gun = Gun();
		Host.Hold(KeyCode.J);
		// A one-second hold gives seven to nine shots, counted after a further 0.3 s without J.
		Host.Run(1f);
		Host.Release(KeyCode.J);
		Host.Run(0.3f);
		GameObject[] bullets = Tagged("bullet");
		Assert.InRange(bullets.Length, 7, 9);
		// Each shot takes one round, ejects one shell, flies right at 30 and is named
		// bullet(Clone).
		Assert.Equal(32 - bullets.Length, gun.currentBulet);
		Assert.All(bullets, b => Assert.True(b.rigidbody2D.velocity.x == 30f && b.name == "bullet(Clone)"));
		Assert.Equal(bullets.Length, Tagged("shells").Length);
	}

	[Fact]
	public void AnEmptyMagazineClicksOncePerHold()
	{
		Mech_Gun gun = Gun();
		// With an empty magazine the first frame of a hold plays the empty click. Holding on does
		// not replay it, but a fresh press does.
		gun.currentBulet = 0;
		AudioSource audio = gun.GetComponent<AudioSource>();
		Host.Hold(KeyCode.J);
		Host.Frame();
		Assert.True(audio.isPlaying && audio.clip == gun.outBulletClip);
		audio.Stop();
		Host.Run(0.5f);
		Assert.False(audio.isPlaying);
		Host.Release(KeyCode.J);
		Host.Frame();
		Host.Hold(KeyCode.J);
		Host.Frame();
		Assert.True(audio.isPlaying);
		Assert.Empty(Tagged("bullet"));
	}

	[Fact]
	public void ReloadingTakesOneAndAHalfSecondsAndFollowsTheWorkedExample()
	{
		Mech_Gun gun = Gun();
		gun.currentBulet = 10;
		gun.totalBulet = 50;
		// A reload takes about 1.5 s. At 1.4 s the magazine is unchanged and held J fires nothing,
		// and by 1.6 s the magazine is refilled.
		Host.Tap(KeyCode.R);
		Host.Hold(KeyCode.J);
		Host.Run(1.4f);
		Assert.Equal(10, gun.currentBulet);
		Assert.Empty(Tagged("bullet"));
		Host.Release(KeyCode.J);
		Host.Run(0.2f);
		// 32 - 10 = 22 rounds come out of the 50 in reserve, leaving 28.
		Assert.Equal(32, gun.currentBulet);
		Assert.Equal(28, gun.totalBulet);

		// With only 5 in reserve the magazine reaches 10 + 5 = 15 and the reserve drops to 0.
		gun.currentBulet = 10;
		gun.totalBulet = 5;
		Host.Tap(KeyCode.R);
		Host.Run(1.6f);
		Assert.Equal(15, gun.currentBulet);
		Assert.Equal(0, gun.totalBulet);
	}

	[Fact]
	public void TheSlotKeysSwitchWeaponsEachWithItsOwnAmmoAndThePistolFiresFromItsOwnMuzzle()
	{
		Mech_Gun gun = Gun();
		// One tap fires one round, taking the magazine from 32 to 31.
		Host.Tap(KeyCode.J);
		Host.Run(0.3f);
		Assert.Equal(31, gun.currentBulet);
		// Slot 2 is the pistol, with 15 rounds and its own sprite.
		Host.Tap(KeyCode.Alpha2);
		Assert.Equal(15, gun.currentBulet);
		Assert.Equal("american_gun_pistol_default", gun.GetComponent<SpriteRenderer>().sprite.name);
		Host.Tap(KeyCode.J);
		GameObject shot = Tagged("pistolBullet").Single();
		Assert.Equal(new Vector3(1, 1, 0), shot.transform.position);
		Assert.Equal(30f, shot.rigidbody2D.velocity.x);
		Assert.Equal(14, gun.currentBulet);
		// Switching back and forth shows that each weapon keeps its own count: 31 for the SMG, 14
		// for the pistol.
		Host.Run(0.6f);
		Host.Tap(KeyCode.Alpha1);
		Assert.Equal(31, gun.currentBulet);
		Host.Tap(KeyCode.Alpha2);
		Assert.Equal(14, gun.currentBulet);

		// With isActiveGas set, slot 5 holds 400 rounds, and each shot plays the gas particles and
		// uses one round.
		gun.isActiveGas = true;
		Host.Tap(KeyCode.Alpha5);
		Assert.Equal(400, gun.currentBulet);
		Host.Tap(KeyCode.J);
		Assert.True(gun.GasParticle.isPlaying);
		Assert.Equal(399, gun.currentBulet);
	}

	[Fact]
	public void FThrowsOneGrenadeAtATimeOnFootAndARocketInTheMech()
	{
		Mech_Gun gun = Gun();
		// One second of holding F throws a single grenade, taking the count from 10 to 9. Another
		// 0.3 s of holding takes it to 8.
		Host.Hold(KeyCode.F);
		Host.Run(1f);
		Assert.Single(Tagged("grenade"));
		Assert.Equal(9, gun.grenadeCount);
		Host.Run(0.3f);
		Assert.Equal(8, gun.grenadeCount);
		Host.Release(KeyCode.F);

		// In the mech, F fires a rocket after a delay between 0.9 and 1.1 s and uses one grenade.
		Mech_Gun mech = Gun(mech: true);
		Host.Tap(KeyCode.F);
		Host.Run(0.9f);
		Assert.Empty(Tagged("rocketMech"));
		Host.Run(0.2f);
		Assert.Single(Tagged("rocketMech"));
		Assert.Equal(9, mech.grenadeCount);
	}

	[Fact]
	public void EachEnemyTagHurtsThePilotByItsAmountAndStayingHurtsOncePerCooldown()
	{
		Mech_Player1 pilot = Soldier<Mech_Player1>();
		Mech_EnemyAttackOfPlayer body = Make("Body", pilot.gameObject).AddComponent<Mech_EnemyAttackOfPlayer>();
		Host.Frame();
		// These three tags on entry bring the pilot to 60. The next test shows that a
		// BulletOfMonster alone leaves 80.
		body.SendMessage("OnTriggerEnter2D", Other("BulletOfMonster"));
		body.SendMessage("OnTriggerEnter2D", Other("FireOfBoss"));
		body.SendMessage("OnTriggerEnter2D", Other("monster"));
		Assert.Equal(60f, pilot.currentHealth);
		// Staying on AttackPosEnemy1 for 1.1 s costs 20 more, from 60 to 40. Staying on FireOfBoss
		// for 0.65 s then brings health to 0.
		Stay(body, Other("AttackPosEnemy1"), 1.1f);
		Assert.Equal(40f, pilot.currentHealth);
		Stay(body, Other("FireOfBoss"), 0.65f);
		Assert.Equal(0f, pilot.currentHealth);
		// At 0 health, further hits change nothing.
		body.SendMessage("OnTriggerEnter2D", Other("BulletOfMonster"));
		Assert.Equal(0f, pilot.currentHealth);
	}

	[Fact]
	public void HealthComesBackOnePointAtATimeAfterAQuietSpell()
	{
		Mech_Player1 pilot = Soldier<Mech_Player1>();
		Mech_EnemyAttackOfPlayer body = Make("Body", pilot.gameObject).AddComponent<Mech_EnemyAttackOfPlayer>();
		Host.Frame();
		body.SendMessage("OnTriggerEnter2D", Other("BulletOfMonster"));
		// Nothing comes back before 6 s. At 6.1 s one point returns, and three more seconds add
		// three more, from 81 to 84.
		Host.Run(5.9f);
		Assert.Equal(80f, pilot.currentHealth);
		Host.Run(0.2f);
		Assert.Equal(81f, pilot.currentHealth);
		Host.Run(3f);
		Assert.Equal(84f, pilot.currentHealth);
	}

	static MonsterControl Monster(bool mine = true)
	{
		// The monster is built like Soldier, with a Body child tagged Player to carry the attack
		// script.
		GameObject root = Make("Monster", null, typeof(NetworkView), typeof(Animator), typeof(AudioSource));
		root.SetActive(false);
		if (!mine)
			Host.SetRemote(root.networkView);
		Make("Body", root, typeof(NetworkView)).tag = "Player";
		MonsterControl monster = root.AddComponent<MonsterControl>();
		monster.ObjectMove = root;
		monster.speed = 2f;
		monster.animator = root.GetComponent<Animator>();
		monster.otherPlayer = Part<SpriteRenderer>("Title", root);
		monster.WalkClips = new[] { Host.Asset<AudioClip>("step") };
		monster.skillClip = Host.Asset<AudioClip>("skill");
		root.SetActive(true);
		Host.Frame();
		return monster;
	}

	[Fact]
	public void ACarSquashesTheMonsterPlayerForASecondAndEnemiesHurtIt()
	{
		MonsterControl monster = Monster();
		EnemyAttackOfMonster body = monster.transform.GetChild(0).gameObject.AddComponent<EnemyAttackOfMonster>();
		body.BloodPlayer = Part<ParticleEmitter>("Blood");
		Host.Frame();
		// A car flattens the body to 0.2 in y, deactivates the monster, drops it to 80 and emits
		// blood. 1.1 s later the scale and control are back.
		body.SendMessage("OnTriggerEnter2D", Other("car"));
		Assert.Equal(0.2f, body.transform.localScale.y);
		Assert.False(monster.isActive);
		Assert.Equal(80f, monster.currentHealth);
		Assert.True(body.BloodPlayer.emit);
		Host.Run(1.1f);
		Assert.Equal(1f, body.transform.localScale.y);
		Assert.True(monster.isActive);
		// Staying on BladeOfEnemy4 for 0.45 s costs 20, from 80 to 60.
		Stay(body, Other("BladeOfEnemy4"), 0.45f);
		Assert.Equal(60f, monster.currentHealth);
	}

	[Fact]
	public void TheGunnersGuardsHurtThemByTag()
	{
		Player_06 gunner = Make("Gunner", null, typeof(NetworkView), typeof(Animator)).AddComponent<Player_06>();
		gunner.animator = gunner.GetComponent<Animator>();
		EnemyAttackPlayer06 guard = Make("Guard", gunner.gameObject).AddComponent<EnemyAttackPlayer06>();
		guard.BloodPlayer = Part<ParticleEmitter>("Blood");
		APlayer6 ally = Make("Ally", null, typeof(Animator)).AddComponent<APlayer6>();
		ally.healthBar = Part<SpriteRenderer>("Bar", ally.gameObject);
		ally.animator = ally.GetComponent<Animator>();
		ally.uiGameOver = Make("Over");
		Make("Weapons", ally.gameObject);
		AEnemyAttackPlayer06 allyGuard = Make("Guard", ally.gameObject).AddComponent<AEnemyAttackPlayer06>();
		allyGuard.BloodPlayer = Part<ParticleEmitter>("Blood");
		Host.Frame();
		// A BulletOfMonster entry plus 0.6 s on AttackPosEnemy1 leave the gunner at 70.
		guard.SendMessage("OnTriggerEnter2D", Other("BulletOfMonster"));
		Stay(guard, Other("AttackPosEnemy1"), 0.6f);
		Assert.Equal(70f, gunner.currentHealth);
		// The ally loses 20 to AttackPosEnemy1, then 500 to SniperBullet (80 to -420). Once dead,
		// it ignores the second sniper bullet.
		allyGuard.SendMessage("OnTriggerEnter2D", Other("AttackPosEnemy1"));
		Assert.Equal(80f, ally.currentHealth);
		allyGuard.SendMessage("OnTriggerEnter2D", Other("SniperBullet"));
		Assert.Equal(-420f, ally.currentHealth);
		allyGuard.SendMessage("OnTriggerEnter2D", Other("SniperBullet"));
		Assert.Equal(-420f, ally.currentHealth);
	}

	[Fact]
	public void TheHurtBurstShowsForTheFourEnemyTagsOnlyAndPointsTheWayThePlayerFaces()
	{
		Mech_Hurt_particle hurt = Make("Hurt").AddComponent<Mech_Hurt_particle>();
		hurt.script_player = Soldier<Mech_Player1>();
		hurt.emitter = Part<ParticleEmitter>("Burst");
		// Each of the four enemy tags turns the burst on, and 0.12 s later it is off again. A
		// Bullet tag does nothing.
		foreach (string tag in new[] { "AttackPosEnemy1", "monster", "BulletOfMonster", "FireOfBoss" })
		{
			hurt.SendMessage("OnTriggerEnter2D", Other(tag));
			Assert.True(hurt.emitter.emit);
			Host.Run(0.12f);
			Assert.False(hurt.emitter.emit);
		}
		hurt.SendMessage("OnTriggerEnter2D", Other("Bullet"));
		Assert.False(hurt.emitter.emit);

		// After a frame facing left, hits point the burst left (x is -1). After a tap of D, they
		// point right.
		Host.Hold(KeyCode.A);
		Host.Frame();
		Host.Release(KeyCode.A);
		for (int i = 0; i < 2; i++)
			hurt.SendMessage("OnTriggerEnter2D", Other("monster"));
		Assert.Equal(-1f, (hurt.emitter.transform.rotation * Vector3.right).x, 3);
		Host.Tap(KeyCode.D);
		hurt.SendMessage("OnTriggerEnter2D", Other("monster"));
		Assert.Equal(1f, (hurt.emitter.transform.rotation * Vector3.right).x, 3);
	}

	[Fact]
	public void TheMonsterPlayerMovesFlipsAttacksAndScalesHealthByDifficulty()
	{
		// Easy gives the monster player 200 health.
		StaticClass.difficulty = "Easy";
		PlayerPrefs.SetString("Level", "15");
		MonsterControl monster = Monster();
		Assert.Equal(200f, monster.currentHealth);
		Host.Hold(KeyCode.A);
		// At speed 2, half a second of A moves the monster to x -1 and flips its scale.
		Host.Run(0.5f);
		Assert.Equal(-1f, monster.transform.position.x, 2);
		Assert.Equal(-1f, monster.transform.localScale.x);
		Assert.True(monster.animator.GetBool("isWalk"));
		// An attack sets the isAttack trigger and plays skillClip as a one-shot.
		Host.Tap(KeyCode.J);
		Assert.Contains("isAttack", Host.Triggers(monster.animator));
		Assert.True(monster.GetComponent<AudioSource>().isPlaying);
		Assert.Same(monster.skillClip, Host.OneShots.Last());
		// For the monster player, Level 15 shows icon_lvl_2 to other peers.
		MonsterControl copy = Monster(mine: false);
		Host.DeliverBuffered(monster.networkView, copy.networkView);
		Assert.Equal("icon_lvl_2", copy.otherPlayer.sprite.name);
	}

	[Fact]
	public void ADyingMonsterPlayerWaitsWhileOthersLiveAndOtherwiseEveryoneSeesGameOver()
	{
		CameraFollowPlayer camera = Make("Camera").AddComponent<CameraFollowPlayer>();
		camera.collTop = Make("Top");
		camera.collBot = Make("Bot");
		// Another object tagged Player stays alive, so the camera switches to follow it.
		GameObject other = Make("Other", null, typeof(NetworkView));
		other.tag = "Player";
		MonsterControl monster = Monster();
		Transform over = GameObject.Find("uiGameOver").transform;
		monster.TakeDamage(100);
		Assert.Contains("Die", Host.Triggers(monster.animator));
		Assert.Same(other, camera.players);
		// With someone else alive, 5.1 s after death uiGameOver shows only its last two parts.
		Host.Run(5.1f);
		Assert.Equal(new[] { 0f, 0f, 0f, 1f, 1f }, Enumerable.Range(0, 5).Select(i => over.GetChild(i).localScale.x));

		// With no other player left, parts 0 to 3 show between 4.9 s and 5.1 s after death.
		Object.Destroy(other);
		MonsterControl last = Monster();
		last.TakeDamage(100);
		Host.Run(4.9f);
		Assert.Equal(0f, over.GetChild(0).localScale.x);
		Host.Run(0.2f);
		Assert.Equal(new[] { 1f, 1f, 1f, 1f, 0f }, Enumerable.Range(0, 5).Select(i => over.GetChild(i).localScale.x));
	}

	static APlayer6 Ally()
	{
		APlayer6 ally = Make("Ally", null, typeof(Animator)).AddComponent<APlayer6>();
		ally.animator = ally.GetComponent<Animator>();
		ally.healthBar = Part<SpriteRenderer>("Bar");
		ally.uiGameOver = Make("Over");
		ally.uiGameOver.transform.localScale = Vector3.zero;
		ally.bulletSpawn = Make("Spawn").transform;
		ally.bullet = Prefab("AllyBullet", "bullet", typeof(Rigidbody2D));
		GameObject weapons = Make("Weapons", ally.gameObject);
		// The order matters: death hides the first three weapons and leaves the helmet at scale 1.
		foreach (string name in new[] { "german_gun_mp40_default", "german_gun_pistol_default", "german_gun_knife_default", "helmet" })
			Make(name, weapons);
		Host.Frame();
		return ally;
	}

	[Fact]
	public void AnAllyAttacksOnceWhileAMonsterStaysAndFiresTheWayItFaces()
	{
		APlayer6 ally = Ally();
		// Facing left, the ally's bullet flies at -50.
		ally.transform.localScale = new Vector3(-1, 1, 1);
		// A monster staying for 0.1 s sets Attack, and Fire is sent by hand to spawn the shot.
		Stay(ally, Other("monster"), 0.1f);
		Assert.True(ally.animator.GetBool("Attack"));
		ally.SendMessage("Fire", null);
		Assert.Equal(-50f, Tagged("bullet").Single().rigidbody2D.velocity.x);
		// Staying longer fires no second shot, and Attack clears within the following 0.6 s.
		Stay(ally, Other("monster"), 0.5f);
		Host.Run(0.6f);
		Assert.False(ally.animator.GetBool("Attack"));
		Assert.Single(Tagged("bullet"));
	}

	[Fact]
	public void DyingAlliesHideTheirWeaponsAndAreRemoved()
	{
		APlayer6 ally = Ally();
		ally.TakeDamage(100);
		Assert.Contains("Die", Host.Triggers(ally.animator));
		Assert.Equal(new[] { 0f, 0f, 0f, 1f }, Enumerable.Range(0, 4).Select(i => ally.transform.GetChild(0).GetChild(i).localScale.x));
		// uiGameOver shows within 2.1 s, and the ally is removed between 2.1 s and 3.1 s after
		// death.
		Host.Run(2.1f);
		Assert.Equal(Vector3.one, ally.uiGameOver.transform.localScale);
		Assert.True(ally != null);
		Host.Run(1f);
		Assert.True(ally == null);

		Player_06 gunner = Make("Gunner", null, typeof(NetworkView), typeof(Animator)).AddComponent<Player_06>();
		gunner.animator = gunner.GetComponent<Animator>();
		Make("Weapons", gunner.gameObject);
		Host.Frame();
		// The gunner plays Die and is removed within 1.1 s.
		gunner.TakeDamage(100);
		Assert.Contains("Die", Host.Triggers(gunner.animator));
		Host.Run(1.1f);
		Assert.True(gunner == null);
	}

	[Fact]
	public void SpaceSwingsTheKnifeWithASoundAtMostEveryHalfSecondAndFiresTheGunsParticles()
	{
		// The knife reads shared static flags, so they are set here and reset afterwards.
		StaticClass_player1.isDie = false;
		StaticClass_player1.isKnife = true;
		KnifeSword knife = Make("Knife", null, typeof(Animator), typeof(AudioSource)).AddComponent<KnifeSword>();
		knife.animator = knife.GetComponent<Animator>();
		ParticleSystem muzzle = Make("Barrel", null, typeof(ParticleSystem)).AddComponent<GunBarreEnd>().GetComponent<ParticleSystem>();
		Host.Frame();
		// The first tap while standing fires StillKnifeTrigger, and the second, while walking,
		// fires WalkKnifeTrigger with no sound because it falls inside the 0.5 s wait. After 0.5 s
		// the sound plays again.
		Host.Tap(KeyCode.Space);
		knife.animator.SetBool("Walk", true);
		knife.audio.Stop();
		Host.Tap(KeyCode.Space);
		Assert.Equal(new[] { "StillKnifeTrigger", "WalkKnifeTrigger" }, Host.Triggers(knife.animator));
		Assert.False(knife.audio.isPlaying);
		Host.Run(0.5f);
		Host.Tap(KeyCode.Space);
		Assert.True(knife.audio.isPlaying);
		Assert.False(muzzle.isPlaying);

		// In gun mode Space plays the barrel particles and fires no knife trigger, so the count
		// stays at the three knife taps.
		StaticClass_player1.isKnife = false;
		StaticClass_player1.isGun = true;
		Host.Tap(KeyCode.Space);
		Assert.True(muzzle.isPlaying);
		Assert.Equal(3, Host.Triggers(knife.animator).Count);
		StaticClass_player1.isGun = false;
	}

	[Fact]
	public void QPlaysOneOfTheTwoDeathsOnlyOnceWithItsParticlesOnTheParticleLayer()
	{
		StaticClass_player1.isDie = false;
		PlayerDie die = Make("Die", null, typeof(Animator)).AddComponent<PlayerDie>();
		die.animator = die.GetComponent<Animator>();
		die.dieParticles1 = Make("P1", null, typeof(ParticleSystem), typeof(Renderer)).particleSystem;
		die.dieParticles2 = Make("P2", null, typeof(ParticleSystem), typeof(Renderer)).particleSystem;
		// The second Q is ignored, so exactly one of Die1 or Die2 fires. After 0.8 s only its
		// matching particles play, on the particle sorting layer.
		Host.Tap(KeyCode.Q);
		Host.Tap(KeyCode.Q);
		Host.Run(0.8f);
		string death = Host.Triggers(die.animator).Single();
		ParticleSystem played = death == "Die1" ? die.dieParticles1 : die.dieParticles2;
		Assert.True(played.isPlaying);
		Assert.Equal("particle", played.renderer.sortingLayerName);
		Assert.False((death == "Die1" ? die.dieParticles2 : die.dieParticles1).isPlaying);
		StaticClass_player1.isDie = false;
	}

	[Fact]
	public void TheCrosshairMovesWithinItsBoundsAndShootsOncePerSecond()
	{
		bullseyeMove sight = Make("Sight", null, typeof(Animator)).AddComponent<bullseyeMove>();
		sight.animator = sight.GetComponent<Animator>();
		sight.clipShoot = new[] { Host.Asset<AudioClip>("shot"), Host.Asset<AudioClip>("ready") };
		// Two seconds of D and W stop at the bounds: x at 10 and y between 5 and 5.1.
		Host.Hold(KeyCode.D);
		Host.Hold(KeyCode.W);
		Host.Run(2f);
		Host.Release(KeyCode.D);
		Host.Release(KeyCode.W);
		Assert.Equal(10f, sight.transform.position.x, 2);
		Assert.InRange(sight.transform.position.y, 5f, 5.1f);
		// Holding J hides the sight at once and shoots once within 0.9 s. After release the sight
		// returns at half scale, with the shot and ready clips played in that order.
		Host.Hold(KeyCode.J);
		Host.Frame();
		Assert.Equal(Vector3.zero, sight.transform.localScale);
		Host.Run(0.9f);
		Assert.Single(Host.Triggers(sight.animator));
		Host.Release(KeyCode.J);
		Host.Run(0.2f);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), sight.transform.localScale);
		Assert.Equal(new[] { "shot", "ready" }, Host.OneShots.Select(c => c.name));
	}
}
