using System.Linq;
using UnityEngine;
using Xunit;

// Jobs S1, S2 and C1: the spawners, the survival waves and the cameras.
public class SpawnerAndCameraTests : EngineTest
{
	static GameObject Prefab(string name, string tag = "monster")
	{
		GameObject prefab = Host.Prefab(name);
		prefab.tag = tag;
		return prefab;
	}

	static GameObject[] Spawned(string tag = "monster") { return GameObject.FindGameObjectsWithTag(tag); }

	static Collider2D Player() { return Other("Player", "Player"); }

	static CameraFollow Camera()
	{
		CameraFollow camera = Make("Camera").AddComponent<CameraFollow>();
		camera.triggerSpawn = Make("TriggerSpawn");
		camera.collLeft = Make("Left");
		camera.collRight = Make("Right");
		camera.collTop = Make("Top");
		camera.collBot = Make("Bot");
		camera.isMove = true;
		Host.Frame();
		return camera;
	}

	[Fact]
	public void TheRandomSpawnerStartsAfterThreeSecondsAndStopsAfterItsSize()
	{
		EnemySpawnRandom spawner = Make("Spawner").AddComponent<EnemySpawnRandom>();
		spawner.Enemy = new[] { Prefab("a"), Prefab("b") };
		spawner.size = 3;
		spawner.timeDelay = 1f;
		Host.Run(2.9f);
		Assert.Empty(Spawned());
		Host.Run(0.2f);
		Assert.Single(Spawned());
		Host.Run(10f);
		Assert.Equal(3, Spawned().Length);
		Vector3[] points = { new Vector3(13, 2), new Vector3(-13, -3), new Vector3(13, -3) };
		Assert.All(Spawned(), m => Assert.Contains(m.transform.position, points));
	}

	[Fact]
	public void TheNetworkSpawnerRunsOnTheServerOnlyFromItsStart()
	{
		EnemySpawnRandomNetwork client = Make("Client").AddComponent<EnemySpawnRandomNetwork>();
		client.Enemy = new[] { Prefab("a") };
		client.size = 2;
		Host.Run(1f);
		Assert.Empty(Spawned());
		Network.InitializeServer(4, 25000, false);
		EnemySpawnRandomNetwork server = Make("Server").AddComponent<EnemySpawnRandomNetwork>();
		server.Enemy = client.Enemy;
		server.size = 2;
		server.timeDelay = 1f;
		Host.Run(5f);
		Assert.Equal(2, Spawned().Length);
	}

	[Fact]
	public void TheScoutSpawnerLocksTheCameraSpawnsItsWaveThenEnemy7AndUnlocks()
	{
		Network.InitializeServer(4, 25000, false);
		CameraFollow camera = Camera();
		MonsterSpawn spawner = Make("Spawner", null, typeof(NetworkView)).AddComponent<MonsterSpawn>();
		spawner.transform.position = new Vector3(20, 0, 0);
		spawner.tranformGO = spawner.transform;
		spawner.maxCount = 2;
		spawner.AI = Prefab("ai");
		spawner.aheadAI = Prefab("scout", "scout");
		spawner.enemy7 = Prefab("Enemy7", "enemy7");
		Host.Frame();
		spawner.SendMessage("OnTriggerEnter2D", Player());
		spawner.SendMessage("OnTriggerEnter2D", Player());
		Assert.False(camera.isMove);
		Assert.Equal(new Vector3(20, 0, -10), camera.triggerSpawn.transform.position);
		Assert.Equal(35f, Spawned("scout").Single().transform.position.x);
		Host.Run(1.1f);
		Assert.Equal(2, Spawned().Length);
		Assert.Empty(Spawned("enemy7"));
		Host.Run(1f);
		Assert.Equal(new Vector3(33, -2, 0), Spawned("enemy7").Single().transform.position);
		Assert.True(camera.isMove);
		Host.Run(3f);
		Assert.Equal(2, Spawned().Length);
	}

	[Fact]
	public void TheBossSpawnerSpawnsBesideItselfUpToMaxPlusOneAndItsRpcIgnoresABadIndex()
	{
		Network.InitializeServer(4, 25000, false);
		MonsterSpawnBoss spawner = Make("Spawner", null, typeof(NetworkView)).AddComponent<MonsterSpawnBoss>();
		spawner.tranformGO = spawner.transform;
		spawner.max = 1;
		spawner.monster = new[] { Prefab("boss"), Prefab("minion", "minion") };
		Host.Run(0.9f);
		Assert.Empty(Spawned());
		Host.Run(0.2f);
		Assert.Equal(new Vector3(5, 0, 0), Spawned().Single().transform.position);
		Host.Run(15f);
		Assert.Equal(2, Spawned().Length);
		spawner.networkView.RPC("spawnRPC", RPCMode.All, new Vector3(1, 2, 0), 1);
		spawner.networkView.RPC("spawnRPC", RPCMode.All, Vector3.zero, 2);
		Assert.Equal(new Vector3(1, 2, 0), Spawned("minion").Single().transform.position);
	}

	[Fact]
	public void TheLeftSpawnerSpawnsNowAndTwoSecondsLaterBehindThePlayer()
	{
		Network.InitializeServer(4, 25000, false);
		MonsterSpawnLeft spawner = Make("Spawner").AddComponent<MonsterSpawnLeft>();
		spawner.transform.position = new Vector3(20, 1, 0);
		spawner.tranformGO = spawner.transform;
		spawner.AI = Prefab("ai");
		Host.Frame();
		spawner.SendMessage("OnTriggerEnter2D", Player());
		Assert.Equal(new Vector3(6, 1, 0), Spawned().Single().transform.position);
		spawner.SendMessage("OnTriggerEnter2D", Player());
		Host.Run(2.1f);
		Assert.Equal(2, Spawned().Length);
	}

	static Mech_AISpawn MechSpawner(int players)
	{
		StaticClass.numberOfPlayer = players;
		Mech_AISpawn spawner = Make("Spawner", null, typeof(NetworkView)).AddComponent<Mech_AISpawn>();
		spawner.transform.position = new Vector3(10, 0, 0);
		spawner.tranformGO = spawner.transform;
		spawner.Enemy = Enumerable.Range(0, 3).Select(i => new Mech_AISpawn.AISpawn { Object = Prefab("e" + i), position = new Vector2(i, -i) }).ToArray();
		Host.Frame();
		spawner.SendMessage("OnTriggerEnter2D", Player());
		return spawner;
	}

	[Fact]
	public void TheMechSpawnerStartsItsWaveAfterFiveToSevenSecondsOneEnemyEveryThreeAndAHalf()
	{
		Network.InitializeServer(4, 25000, false);
		MechSpawner(1);
		Host.Run(4.9f);
		Assert.Empty(Spawned());
		Host.Run(2.2f);
		Assert.Equal(new Vector3(10, 0, 0), Spawned().Single().transform.position);
		Host.Run(7f);
		Assert.Equal(new[] { 10f, 11f, 12f }, Spawned().Select(m => m.transform.position.x));
		Host.Run(7f);
		Assert.Equal(3, Spawned().Length);
	}

	[Fact]
	public void ExtraPlayersBringBonusEnemiesAndTheSpawnersRpcsLockAndFreeTheCamera()
	{
		Network.InitializeServer(4, 25000, false);
		CameraFollow camera = Camera();
		Mech_AISpawn spawner = MechSpawner(3);
		Host.Run(20f);
		Assert.Equal(5, Spawned().Length);
		Assert.Equal(3, Spawned().Count(m => m.name == "e1(Clone)"));
		spawner.networkView.RPC("TurnOn", RPCMode.All);
		Assert.False(camera.isMove);
		Assert.Equal(10f, camera.triggerSpawn.transform.position.x);
		spawner.networkView.RPC("TurnOff", RPCMode.All);
		Assert.True(camera.isMove);
	}

	[Fact]
	public void SphiaSpawnsThreeSinglesThenAllThreeOnceThenNothing()
	{
		Network.InitializeServer(4, 25000, false);
		SpawnSphia spawner = Make("Sphia").AddComponent<SpawnSphia>();
		spawner.objectSPawn1 = Prefab("one");
		spawner.objectSPawn2 = Prefab("two");
		spawner.objectSPawn3 = Prefab("three");
		Host.Run(3.1f);
		Assert.Single(Spawned());
		Host.Run(50f);
		Assert.Equal(6, Spawned().Length);
		Host.Run(50f);
		Assert.Equal(6, Spawned().Length);
	}

	[Fact]
	public void CreateAllPrefabsInstantiatesTheListAndSpawnSwitchesEntriesOnByName()
	{
		GameObject[] entries = { Make("Tank"), Make("Car"), Make("Tank") };
		Make("All").AddComponent<CreateAllPrefabs>().prefab = entries;
		Host.Frame();
		Assert.NotNull(GameObject.Find("Car(Clone)"));
		Assert.All(entries, e => Assert.False(e.activeSelf));
		CreateAllPrefabs.Spawn("Tank", Vector3.zero, Quaternion.identity);
		Assert.Equal(new[] { true, false, true }, entries.Select(e => e.activeSelf));
	}
}
