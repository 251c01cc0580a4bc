using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs P1 to P6: the soldier, its weapons, damage taken, the monster-control player, the allied
// gunners and the key actions.
public class PlayerTests : EngineTest
{
	public PlayerTests()
	{
		StaticClass.difficulty = null;
		Make("HealthBar", null, typeof(SpriteRenderer));
		Make("Network").AddComponent<NetworkConnection>();
		GameObject over = Make("uiGameOver");
		for (int i = 0; i < 5; i++)
			Make("Part" + i, over);
		Make("UI_SaveMe").transform.localScale = Vector3.zero;
		Make("JoyStick").tag = "joy_stick";
		Part<Text>("currentBulletText");
		Part<Text>("totalBulletText");
		Part<Text>("currentGrenadeText");
	}

	static T Soldier<T>(bool remote = false) where T : Player1
	{
		GameObject root = Make("Soldier", null, typeof(NetworkView), typeof(Animator));
		root.SetActive(false);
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
		Hold(KeyCode.D);
		Host.Run(1f);
		Assert.Equal(2f, body.position.x, 2);
		Assert.True(soldier.animator.GetBool("isWalk"));
		Release(KeyCode.D);
		Hold(KeyCode.A, KeyCode.W);
		Host.Run(0.5f);
		Assert.Equal(-1f, body.localScale.x);
		Assert.True(soldier.isTurnLeft);
		Assert.Equal(new Vector3(1f, 1f, 0f), body.position);
		Release(KeyCode.A, KeyCode.W);
		Host.Frame();
		Assert.False(soldier.animator.GetBool("isWalk"));
		Hold(KeyCode.S);
		Host.Run(0.5f);
		Assert.Equal(0f, body.position.y, 2);
	}

	[Fact]
	public void TheFirstMoveWhileTheStickTipRunsMarksItDone()
	{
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
		StaticClass.difficulty = "Easy";
		Assert.Equal(300f, Soldier<Player1>().currentHealth);
		StaticClass.difficulty = "Hard";
		Assert.Equal(50f, Soldier<Player1>().currentHealth);
		StaticClass.difficulty = null;
		Player1 soldier = Soldier<Player1>();
		soldier.TakeDamage(75);
		Host.Frame();
		SpriteRenderer bar = GameObject.Find("HealthBar").GetComponent<SpriteRenderer>();
		Assert.Equal(0.22f, bar.transform.localScale.x, 3);
		Assert.Equal(0.75f, bar.material.color.r, 3);
	}

	[Fact]
	public void OtherPeersGetTheSoldiersLevelIcon()
	{
		PlayerPrefs.SetString("Level", "15");
		Player1 soldier = Soldier<Player1>();
		Player1 copy = Soldier<Player1>(remote: true);
		Assert.Null(soldier.otherPlayer.sprite);
		Host.DeliverBuffered(soldier.networkView, copy.networkView);
		Assert.Equal("icon_lvl_20", copy.otherPlayer.sprite.name);
	}

	[Fact]
	public void DeathPlaysDieAddsThreeSaveMesAndShowsTheSaveMeScreenThreeSecondsLater()
	{
		StaticVariable.number_save_me = 0;
		StaticVariable.is_save_me = false;
		Player1 soldier = Soldier<Player1>();
		soldier.TakeDamage(100);
		Assert.Contains("Die", Host.Triggers(soldier.animator));
		Assert.Equal(3, StaticVariable.number_save_me);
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
		Mech_Gun.isReloadGun = false;
		Mech_Player1 soldier = Soldier<Mech_Player1>();
		soldier.isMech = mech;
		GameObject body = Make("Gun", soldier.gameObject, typeof(NetworkView), typeof(SpriteRenderer), typeof(AudioSource));
		for (int i = 0; i < 5; i++)
			Make("Muzzle" + i, body).transform.localPosition = new Vector3(i, 1, 0);
		body.SetActive(false);
		Mech_Gun gun = body.AddComponent<Mech_Gun>();
		gun.player1 = soldier;
		gun.animatorPlayer = soldier.animator;
		gun.animatorMech = Part<Animator>("MechAnimator", soldier.gameObject);
		foreach (string name in new[] { "bullet", "pistolBullet", "sniperBullet", "grenade", "shells", "rocketMech" })
		{
			GameObject prefab = Host.Prefab(name);
			prefab.tag = name;
			prefab.AddComponent<Rigidbody2D>();
			typeof(Mech_Gun).GetField(name).SetValue(gun, prefab);
		}
		gun.muzzleFlash = Make("Flash", body);
		gun.muzzleFlash1 = Make("Flash1", body);
		gun.electricParticle = Part<ParticleSystem>("Electric", body);
		gun.GasParticle = Part<ParticleSystem>("Gas", body);
		gun.transformRocketMech = gun.shellGunFront = gun.bulletGunFront = gun.bulletGunBack = Make("MechGun", soldier.gameObject).transform;
		gun.outBulletClip = Host.Asset<AudioClip>("empty");
		body.SetActive(true);
		Host.Frame();
		return gun;
	}

	static GameObject[] Spawned(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	[Fact]
	public void TheEquippedWeaponsLoadWithDefaultsAndTheTextsShowTheCounts()
	{
		PlayerPrefs.SetString("Pistol", "303");
		Mech_Gun gun = Gun();
		Assert.Equal(new[] { 1, 303, 401, 701, 702 }, gun.Weapon.Take(5).Select(w => w.itemId));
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
		Host.Run(1f);
		Host.Release(KeyCode.J);
		Host.Run(0.3f);
		GameObject[] bullets = Spawned("bullet");
		Assert.InRange(bullets.Length, 7, 9);
		Assert.Equal(32 - bullets.Length, gun.currentBulet);
		Assert.All(bullets, b => Assert.True(b.rigidbody2D.velocity.x == 30f && b.name == "bullet(Clone)"));
		Assert.Equal(bullets.Length, Spawned("shells").Length);
	}

	[Fact]
	public void AnEmptyMagazineClicksOncePerHold()
	{
		Mech_Gun gun = Gun();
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
		Assert.Empty(Spawned("bullet"));
	}

	[Fact]
	public void ReloadingTakesOneAndAHalfSecondsAndFollowsTheWorkedExample()
	{
		Mech_Gun gun = Gun();
		gun.currentBulet = 10;
		gun.totalBulet = 50;
		Host.Tap(KeyCode.R);
		Host.Hold(KeyCode.J);
		Host.Run(1.4f);
		Assert.Equal(10, gun.currentBulet);
		Assert.Empty(Spawned("bullet"));
		Host.Release(KeyCode.J);
		Host.Run(0.2f);
		Assert.Equal(32, gun.currentBulet);
		Assert.Equal(28, gun.totalBulet);

		gun.currentBulet = 10;
		gun.totalBulet = 5;
		Host.Tap(KeyCode.R);
		Host.Run(1.6f);
		Assert.Equal(15, gun.currentBulet);
		Assert.Equal(0, gun.totalBulet);
	}

	[Fact]
	public void OneAndTwoSwitchBetweenSmgAndPistolAndThePistolFiresFromItsOwnMuzzle()
	{
		Mech_Gun gun = Gun();
		Host.Tap(KeyCode.J);
		Host.Run(0.3f);
		Assert.Equal(31, gun.currentBulet);
		Host.Tap(KeyCode.Alpha2);
		Assert.Equal(15, gun.currentBulet);
		Assert.Equal("american_gun_pistol_default", gun.GetComponent<SpriteRenderer>().sprite.name);
		Host.Tap(KeyCode.J);
		GameObject shot = Spawned("pistolBullet").Single();
		Assert.Equal(new Vector3(1, 1, 0), shot.transform.position);
		Assert.Equal(30f, shot.rigidbody2D.velocity.x);
		Assert.Equal(14, gun.currentBulet);
		Host.Run(0.6f);
		Host.Tap(KeyCode.Alpha1);
		Assert.Equal(31, gun.currentBulet);
		Host.Tap(KeyCode.Alpha2);
		Assert.Equal(14, gun.currentBulet);
	}

	[Fact]
	public void FThrowsOneGrenadeAtATimeOnFootAndARocketInTheMech()
	{
		Mech_Gun gun = Gun();
		Host.Hold(KeyCode.F);
		Host.Run(1f);
		Assert.Single(Spawned("grenade"));
		Assert.Equal(9, gun.grenadeCount);
		Host.Run(0.3f);
		Assert.Equal(8, gun.grenadeCount);
		Host.Release(KeyCode.F);

		Mech_Gun mech = Gun(mech: true);
		Host.Tap(KeyCode.F);
		Host.Run(0.9f);
		Assert.Empty(Spawned("rocketMech"));
		Host.Run(0.2f);
		Assert.Single(Spawned("rocketMech"));
		Assert.Equal(9, mech.grenadeCount);
	}
}
