using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs E1 to E5: enemy health and rewards, the monster variants, chasing, attacks and bullets.
public class EnemyTests : EngineTest
{
	static readonly string[] BulletTags = { "PistolBullet", "SniperBullet", "Bullet", "grenade", "knife", "xSniperBullet", "xBullet", "xPistolBullet" };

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
		enemy.item = Host.Prefab("Item");
		enemy.item.tag = "item";
		if (set != null)
			set(enemy);
		go.SetActive(true);
		Host.Frame();
		return enemy;
	}

	static Achieve Rewards()
	{
		Achieve quests = Make("Achieve").AddComponent<Achieve>();
		Make("Ex").AddComponent<GetEx>();
		StaticClass.TotalExOfPlayer = 0;
		Host.Frame();
		return quests;
	}

	static GameObject PooledBullet(string tag)
	{
		GameObject prefab = Host.Prefab(tag);
		prefab.tag = tag;
		prefab.AddComponent<Collider2D>();
		return Spawner.Spawn(prefab, Vector3.zero, Quaternion.identity);
	}

	[Fact]
	public void EachBulletTagDealsItsAmountWhileAliveAndMostGoBackToThePool()
	{
		int[] damage = { 180, 350, 50, 1000, 300, 280, 80, 220 };
		Rewards();
		for (int i = 0; i < BulletTags.Length; i++)
		{
			EnemyHealth enemy = Enemy<EnemyHealth>("enemy", e => e.mau = 5000);
			GameObject bullet = PooledBullet(BulletTags[i]);
			enemy.SendMessage("OnTriggerEnter2D", bullet.GetComponent<Collider2D>());
			Assert.Equal(5000 - damage[i], enemy.mau);
			bool kept = BulletTags[i] == "grenade" || BulletTags[i] == "knife" || BulletTags[i] == "SniperBullet";
			Assert.Equal(kept, bullet.activeSelf);
		}
		EnemyHealth dead = Enemy<EnemyHealth>("enemy", e => e.mau = 0);
		dead.SendMessage("OnTriggerEnter2D", Other("Bullet"));
		Assert.Equal(0, dead.mau);
	}

	[Fact]
	public void AKilledEnemyDiesOnceCountsIntoItsQuestsAndGivesItsExperience()
	{
		PlayerPrefs.SetString("KillEnemy", "True");
		Achieve quests = Rewards();
		EnemyHealth enemy = Enemy<EnemyHealth>("Enemy4(Clone)", e => e.ExOfEnemy = 7);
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
		Host.Run(3.9f);
		Assert.True(enemy != null);
		Host.Run(0.2f);
		Assert.True(enemy == null);
	}

	[Fact]
	public void AboutOneKillInTenDropsAnItemExceptInTheMonsterControlLevelWhichGivesEnergy()
	{
		Rewards();
		for (int i = 0; i < 200; i++)
			Enemy<EnemyHealth>("enemy1", e => e.mau = 0);
		Host.Frame();
		Assert.InRange(GameObject.FindGameObjectsWithTag("item").Length, 10, 30);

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
		Assert.Empty(GameObject.FindGameObjectsWithTag("item"));
		Assert.Equal(100f, friends.energy);
	}

	[Fact]
	public void ABossBarFollowsItsHealthOneHitBehind()
	{
		EnemyHealth boss = Enemy<EnemyHealth>("Boss_01", e => { e.isBoss = true; e.percent = 0.001f; e.healthBar = Part<SpriteRenderer>("Bar"); });
		Assert.Equal(0.88f, boss.healthBar.transform.localScale.x, 3);
		boss.TakeDamage(500);
		boss.TakeDamage(100);
		Assert.Equal(0.44f, boss.healthBar.transform.localScale.x, 3);
		Assert.Equal(0.5f, boss.healthBar.material.color.r, 3);
	}

	[Fact]
	public void StayingContactHurtsEveryStepAndElectricityPausesTheChase()
	{
		EnemyHealth enemy = Enemy<EnemyHealth>("enemy", e => e.gameObject.AddComponent<EnemyFindPlayer>());
		foreach (string tag in new[] { "MonsterFriendly", "Electric", "FireOfPlayer" })
		{
			Collider2D other = Other(tag);
			enemy.SendMessage("OnTriggerStay2D", other);
			enemy.SendMessage("OnTriggerStay2D", other);
		}
		Assert.Equal(1000 - 20 - 20 - 24, enemy.mau);
		Assert.False(enemy.GetComponent<EnemyFindPlayer>().isActive);
		Assert.Contains("Hurt", Host.Triggers(enemy.animator));
	}

	[Fact]
	public void OneEnemysWrittenStateIsReadBackIntoAnother()
	{
		EnemyHealth first = Enemy<EnemyHealth>("first", e => e.mau = 640);
		first.transform.position = new Vector3(3, 4, 0);
		EnemyHealth second = Enemy<EnemyHealth>("second");
		Host.ReadState(second.networkView, Host.WriteState(first.networkView));
		Assert.Equal(640, second.mau);
		Assert.Equal(new Vector3(3, 4, 0), second.transform.position);
	}

	[Fact]
	public void TheBunkerFiresLeftEveryTwoAndAHalfSecondsWhileAlive()
	{
		BunkerShooting bunker = Enemy<BunkerShooting>("Bunker", b =>
		{
			b.bullet = Host.Prefab("shot");
			b.bullet.tag = "shot";
			b.bullet.AddComponent<Rigidbody2D>();
			b.gunPosition = b.transform;
			b.bulletSpeed = 8;
		});
		Host.Run(2.45f);
		GameObject[] shots = GameObject.FindGameObjectsWithTag("shot");
		Assert.Single(shots);
		Assert.Equal(-8f, shots[0].rigidbody2D.velocity.x);
		Host.Run(0.1f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("shot").Length);
		bunker.isDie = true;
		Host.Run(5f);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("shot").Length);
	}

	[Fact]
	public void TheCarDrivesToItsTargetAttacksAfterSixSecondsAndTheServersShotFiresOnEveryPeer()
	{
		Network.InitializeServer(4, 25000, false);
		Car2Shooting car = Enemy<Car2Shooting>("Car1", c =>
		{
			c.anim = c.animator;
			c.targetPos = Make("Target").transform;
			c.targetPos.position = new Vector3(-10, 0, 0);
			c.bullet = Host.Prefab("shot");
			c.bullet.tag = "shot";
			c.bullet.AddComponent<Rigidbody2D>();
			c.gunPosition = c.transform;
		});
		Host.Run(5.9f);
		Assert.DoesNotContain("Attack", Host.Triggers(car.anim));
		Host.Run(0.2f);
		Assert.Contains("Attack", Host.Triggers(car.anim));
		Host.Run(4f);
		Assert.Equal(new Vector3(-10, 0, 0), car.transform.position);
		car.SendMessage("Shoot", null);
		Assert.Equal(-5f, GameObject.FindGameObjectsWithTag("shot").Single().rigidbody2D.velocity.x);
	}
}
