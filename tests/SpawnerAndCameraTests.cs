/*
 * Checks the enemy spawners, the survival wave controller and the camera scripts by building their
 * objects in code, advancing Host time and counting objects tagged "monster". Most spawners act
 * only after Network.InitializeServer makes this instance the server. Several lock the
 * CameraFollow by clearing isMove and moving its triggerSpawn object, then free it again. Camera
 * wires the trigger and four edge objects, and Player supplies a Player-tagged collider that is
 * passed to OnTriggerEnter2D through SendMessage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The spawners, the survival waves and the cameras.
public class SpawnerAndCameraTests : EngineTest
{
	/// <summary>
	/// Prefabs get the "monster" tag so Spawned can find every clone they produce.
	/// </summary>
	static GameObject Monster(string name) { return Prefab(name, "monster"); }

	static GameObject[] Spawned() { return Tagged("monster"); }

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
		spawner.Enemy = new[] { Monster("a"), Monster("b") };
		spawner.size = 3;
		spawner.timeDelay = 1f;
		// No spawn by 2.9 s and one by 3.1 s puts the first spawn at three seconds; after that one
		// spawn per second until size 3 is reached.
		Host.Run(2.9f);
		Assert.Empty(Spawned());
		Host.Run(0.2f);
		Assert.Single(Spawned());
		Host.Run(10f);
		Assert.Equal(3, Spawned().Length);
		Vector3[] points = { new Vector3(13, 2), new Vector3(-13, -3), new Vector3(13, -3) };
		// Each spawn lands on one of these three fixed points.
		Assert.All(Spawned(), m => Assert.Contains(m.transform.position, points));
	}

	[Fact]
	public void TheNetworkSpawnerRunsOnTheServerOnlyFromItsStart()
	{
		EnemySpawnRandomNetwork client = Make("Client").AddComponent<EnemySpawnRandomNetwork>();
		client.Enemy = new[] { Monster("a") };
		client.size = 2;
		// Without a server this spawner does nothing.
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
		spawner.AI = Monster("ai");
		spawner.aheadAI = Prefab("scout", "scout");
		spawner.enemy7 = Prefab("Enemy7", "enemy7");
		Host.Frame();
		// A second trigger entry must not start a second wave.
		spawner.SendMessage("OnTriggerEnter2D", Player());
		spawner.SendMessage("OnTriggerEnter2D", Player());
		Assert.False(camera.isMove);
		// The camera is locked and triggerSpawn moves to the spawner's x and y with z -10.
		Assert.Equal(new Vector3(20, 0, -10), camera.triggerSpawn.transform.position);
		// The scout appears 15 ahead of the spawner: 20 + 15 = 35.
		Assert.Equal(35f, Tagged("scout").Single().transform.position.x);
		Host.Run(1.1f);
		Assert.Equal(2, Spawned().Length);
		Assert.Empty(Tagged("enemy7"));
		Host.Run(1f);
		// Enemy7 comes about a second after the wave, at 20 + 13 = 33 and y -2, and the camera is
		// freed.
		Assert.Equal(new Vector3(33, -2, 0), Tagged("enemy7").Single().transform.position);
		Assert.True(camera.isMove);
		Host.Run(3f);
		Assert.Equal(2, Spawned().Length);
	}

	[Fact]
	public void TheBossSpawnerSpawnsBesideItselfUpToMaxAndItsRpcIgnoresABadIndex()
	{
		Network.InitializeServer(4, 25000, false);
		MonsterSpawnBoss spawner = Make("Spawner", null, typeof(NetworkView)).AddComponent<MonsterSpawnBoss>();
		spawner.tranformGO = spawner.transform;
		spawner.max = 2;
		spawner.monster = new[] { Monster("boss"), Monster("brute") };
		Host.Run(0.9f);
		Assert.Empty(Spawned());
		Host.Run(0.2f);
		// The first spawn comes at about one second, 5 to the right of a spawner at the origin.
		Assert.Equal(new Vector3(5, 0, 0), Spawned().Single().transform.position);
		Host.Run(15f);
		Assert.Equal(2, Spawned().Length);
		spawner.monster[1] = Prefab("minion", "minion");
		spawner.networkView.RPC("spawnRPC", RPCMode.All, new Vector3(1, 2, 0), 1);
		// Index 2 is past the end of a two-entry array and spawns nothing, so only the index-1
		// minion appears, at the given position.
		spawner.networkView.RPC("spawnRPC", RPCMode.All, Vector3.zero, 2);
		Assert.Equal(new Vector3(1, 2, 0), Tagged("minion").Single().transform.position);
	}

	[Fact]
	public void TheLeftSpawnerSpawnsNowAndTwoSecondsLaterBehindThePlayer()
	{
		Network.InitializeServer(4, 25000, false);
		MonsterSpawnLeft spawner = Make("Spawner").AddComponent<MonsterSpawnLeft>();
		spawner.transform.position = new Vector3(20, 1, 0);
		spawner.tranformGO = spawner.transform;
		spawner.AI = Monster("ai");
		Host.Frame();
		spawner.SendMessage("OnTriggerEnter2D", Player());
		// The spawn lands 14 behind the spawner on x: 20 - 14 = 6, same y.
		Assert.Equal(new Vector3(6, 1, 0), Spawned().Single().transform.position);
		spawner.SendMessage("OnTriggerEnter2D", Player());
		Host.Run(2.1f);
		// Two spawns in total, so the repeat entry does not start a second pair.
		Assert.Equal(2, Spawned().Length);
	}

	static Mech_AISpawn MechSpawner(int players)
	{
		StaticClass.numberOfPlayer = players;
		Mech_AISpawn spawner = Make("Spawner", null, typeof(NetworkView)).AddComponent<Mech_AISpawn>();
		spawner.transform.position = new Vector3(10, 0, 0);
		spawner.tranformGO = spawner.transform;
		// Enemy i is given the offset (i, -i), so the offsets are (0,0), (1,-1) and (2,-2).
		spawner.Enemy = Enumerable.Range(0, 3).Select(i => new Mech_AISpawn.AISpawn { Object = Monster("e" + i), position = new Vector2(i, -i) }).ToArray();
		Host.Frame();
		spawner.SendMessage("OnTriggerEnter2D", Player());
		return spawner;
	}

	[Fact]
	public void TheMechSpawnerStartsItsWaveAfterFiveToSevenSecondsOneEnemyEveryThreeAndAHalf()
	{
		Network.InitializeServer(4, 25000, false);
		MechSpawner(1);
		// Nothing by 4.9 s and one by 7.1 s fits a first spawn between five and seven seconds.
		Host.Run(4.9f);
		Assert.Empty(Spawned());
		Host.Run(2.2f);
		Assert.Equal(new Vector3(10, 0, 0), Spawned().Single().transform.position);
		Host.Run(7f);
		// Offsets 0, 1 and 2 added to the spawner's x of 10 give 10, 11 and 12.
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
		// With three players the wave has five enemies; three are e1 clones, so both extras are
		// e1.
		Assert.Equal(5, Spawned().Length);
		Assert.Equal(3, Spawned().Count(m => m.name == "e1(Clone)"));
		spawner.networkView.RPC("TurnOn", RPCMode.All);
		Assert.False(camera.isMove);
		// TurnOn locks the camera on the spawner's x of 10; TurnOff frees it.
		Assert.Equal(10f, camera.triggerSpawn.transform.position.x);
		spawner.networkView.RPC("TurnOff", RPCMode.All);
		Assert.True(camera.isMove);
	}

	[Fact]
	public void SphiaSpawnsThreeSinglesThenAllThreeOnceThenNothing()
	{
		Network.InitializeServer(4, 25000, false);
		SpawnSphia spawner = Make("Sphia").AddComponent<SpawnSphia>();
		spawner.objectSPawn1 = Monster("one");
		spawner.objectSPawn2 = Monster("two");
		spawner.objectSPawn3 = Monster("three");
		Host.Run(3.1f);
		Assert.Single(Spawned());
		Host.Run(50f);
		// Three single spawns plus one spawn of all three make six, and no more come afterwards.
		Assert.Equal(6, Spawned().Length);
		Host.Run(50f);
		Assert.Equal(6, Spawned().Length);
	}

	[Fact]
	public void CreateAllPrefabsKeepsAnInstanceOfEachEntryOffAndSpawnPlacesAndSwitchesThemOnByName()
	{
		GameObject[] entries = { Prefab("Tank", "tank"), Prefab("Car", "car"), Prefab("Tank", "tank") };
		Make("All").AddComponent<CreateAllPrefabs>().prefab = entries;
		Host.Frame();
		// The instances are created inactive, and the entries themselves stay active.
		Assert.Empty(Tagged("tank"));
		Assert.All(entries, e => Assert.True(e.activeSelf));
		// Spawn switches on every instance whose entry is named "Tank", so both tank entries
		// appear and the car does not.
		CreateAllPrefabs.Spawn("Tank", new Vector3(3, 4, 0), Quaternion.Euler(0, 180, 0));
		Assert.Empty(Tagged("car"));
		GameObject[] tanks = Tagged("tank");
		Assert.Equal(2, tanks.Length);
		Assert.All(tanks, t => Assert.True(t.name == "Tank(Clone)" && t.transform.position == new Vector3(3, 4, 0)));
		// A 180-degree turn about y sends the local right axis to x = -1.
		Assert.All(tanks, t => Assert.Equal(-1f, (t.transform.rotation * Vector3.right).x, 3));
	}

	[Fact]
	public void TheBonusSpawnerIsOffBelowTwoPlayersAndTheServerSpawnsItsEnemies()
	{
		Network.InitializeServer(4, 25000, false);
		GameObject enemy = Monster("a");
		// Spawned objects from the one-player pass would carry into the three-player count, so the
		// expected totals of 0 then 2 show none came from the disabled spawner.
		foreach (int players in new[] { 1, 3 })
		{
			StaticClass.numberOfPlayer = players;
			SpawnBonus bonus = Make("Bonus").AddComponent<SpawnBonus>();
			bonus.Enemy = new[] { enemy };
			bonus.size = 2;
			bonus.timeDelay = 1f;
			Host.Run(3f);
			Assert.Equal(players > 1, bonus.enabled);
			Assert.Equal(players > 1 ? 2 : 0, Spawned().Length);
		}
	}

	/// <summary>
	/// Adds the NetworkConnection the wave controller needs, the four enemy prefabs and a warning
	/// object that starts inactive.
	/// </summary>
	static SV_TimeController Waves()
	{
		Make("Network").AddComponent<NetworkConnection>();
		SV_TimeController waves = Make("Waves").AddComponent<SV_TimeController>();
		waves.objEnemy = Monster("a");
		waves.objEnemy1 = Monster("b");
		waves.objEnemy2 = Monster("c");
		waves.objBoss = Monster("boss");
		waves.warning = Make("Warning");
		waves.warning.SetActive(false);
		return waves;
	}

	/// <summary>
	/// Destroying every monster is what ends the current wave.
	/// </summary>
	static void ClearWave()
	{
		foreach (GameObject m in Spawned())
			Object.Destroy(m);
	}

	[Fact]
	public void EachClearedWaveIsAnnouncedAndFollowedThreeSecondsLaterByABiggerOne()
	{
		SV_TimeController waves = Waves();
		Host.Run(2f);
		waves.SendMessage("CallSpawn", null);
		Host.Run(3.1f);
		// About three seconds after CallSpawn the warning shows and the GUI label reads "Wave :1".
		Assert.True(waves.warning.activeSelf);
		Assert.Equal(new[] { "Wave :1" }, Host.GuiLabels);
		Host.Run(3f);
		Assert.False(waves.warning.activeSelf);
		Assert.Equal(2, Spawned().Length);
		// Enemies spawn off-screen, at x <= -10 or x >= 15.
		Assert.All(Spawned(), m => Assert.True(m.transform.position.x <= -10f || m.transform.position.x >= 15f));
		Host.Run(10f);
		// The wave stays at two enemies while they are alive; the next wave waits for a clear.
		Assert.Equal(2, Spawned().Length);
		for (int wave = 3; wave <= 5; wave++)
		{
			ClearWave();
			Host.Run(10f);
		}
		// After three more clears, the wave is a lone boss and the label reads "Wave :4".
		Assert.Equal("boss(Clone)", Spawned().Single().name);
		Assert.Equal(new[] { "Wave :4" }, Host.GuiLabels);
	}

	[Fact]
	public void TheThirtiethWaveEndsTheMission()
	{
		SV_TimeController waves = Waves();
		// Twenty-eight clears have not ended the mission; one more clear loads EndMission.
		for (int wave = 2; wave < 30; wave++)
		{
			ClearWave();
			Host.Run(10f);
		}
		Assert.Equal("", Application.loadedLevelName);
		ClearWave();
		Host.Run(10f);
		Assert.Equal("EndMission", Application.loadedLevelName);
	}

	static GameObject OwnedPlayer(float x, float y, bool mine = true)
	{
		GameObject player = Make("Player", null, typeof(NetworkView));
		player.tag = "Player";
		player.transform.position = new Vector3(x, y, 0);
		if (!mine)
			Host.SetRemote(player.networkView);
		return player;
	}

	[Fact]
	public void TheCameraEasesTowardTheFirstPlayerWithinItsHeightAndIsPinnedWhileLocked()
	{
		OwnedPlayer(8, 5);
		CameraFollow camera = Camera();
		Host.Run(3f);
		// The camera reaches the player's x, but y is held at 3 rather than 5, with z at -10.
		Assert.Equal(new Vector3(8, 3, -10), camera.transform.position);
		Assert.Equal(new Vector3(-4, 0, 0), camera.collLeft.transform.localPosition);
		Assert.Equal(new Vector3(13, 0, 0), camera.collRight.transform.localPosition);
		Assert.Equal(new Vector3(8, 3.3f, 0), camera.collTop.transform.localPosition);

		Network.InitializeServer(4, 25000, false);
		// Clears the static Instance so this UnlockCamera registers itself.
		SetStatic(typeof(UnlockCamera), "Instance", null);
		UnlockCamera unlock = Make("Unlock").AddComponent<UnlockCamera>();
		unlock.max = 2;
		LockCamera lockZone = Make("Lock").AddComponent<LockCamera>();
		lockZone.x = unlock.transform;
		lockZone.transform.position = new Vector3(2, 0, 0);
		// The lock zone at x 2 enables the unlock counter, and the camera settles at x 2.
		lockZone.SendMessage("OnTriggerEnter2D", Player());
		Assert.True(unlock.enabled);
		Host.Run(3f);
		Assert.Equal(2f, camera.transform.position.x, 3);
		unlock.IncreaseEnemyDie();
		Assert.False(camera.isMove);
		unlock.IncreaseEnemyDie();
		// With max 2, the first death keeps the camera locked; the second frees it and disables
		// the counter.
		Assert.True(camera.isMove);
		Assert.False(unlock.enabled);

		new GameObject("Tank").tag = "Tank";
		TurnOnCollision tankZone = Make("TankZone").AddComponent<TurnOnCollision>();
		tankZone.transform.position = new Vector3(9, 0, 0);
		tankZone.SendMessage("OnTriggerEnter2D", GameObject.Find("Tank").AddComponent<Collider2D>());
		Assert.False(camera.isMove);
		// A Tank entering the zone at x 9 locks the camera with triggerSpawn at x 6, which is 9 -
		// 3.
		Assert.Equal(6f, camera.triggerSpawn.transform.position.x);
	}

	static T Follower<T>() where T : MonoBehaviour
	{
		T camera = Make("Camera").AddComponent<T>();
		// dynamic is used because the follower types share these field names without a shared type
		// that declares them.
		dynamic d = camera;
		d.collTop = Make("Top");
		d.collBot = Make("Bot");
		return camera;
	}

	[Fact]
	public void AClientCameraJumpsToTheHostThenFollowsItsOwnPlayer()
	{
		HostData game;
		Network.InitializeServer(4, 25000, false);
		MasterServer.RegisterHost("TestServer", "game", "");
		Network.Disconnect(200);
		MasterServer.RequestHostList("TestServer");
		// Registers a host, disconnects, then joins it through the master server list so that this
		// instance is a client.
		game = MasterServer.PollHostList()[0];
		Network.Connect(game, "");
		GameObject host = OwnedPlayer(-20, 1, mine: false);
		GameObject mine = OwnedPlayer(15, 2);
		CameraFollowPlayer camera = Follower<CameraFollowPlayer>();
		Host.Run(0.55f);
		// By 0.55 s the camera is on the host's player.
		Assert.Equal(new Vector3(-20, 1, -10), camera.transform.position);
		Host.Run(0.5f);
		// By about one second it has switched to this client's own player.
		Assert.Same(mine, camera.players);
		Host.Run(3f);
		Assert.Equal(new Vector3(15, 2, -10), camera.transform.position);
		camera.players = host;
		// After PlayerDie the camera picks the local player again after about a second.
		camera.PlayerDie();
		Host.Run(1.1f);
		Assert.Same(mine, camera.players);
	}

	[Fact]
	public void TheSingleCamerasKeepWithinTheirBoundsOrEaseToTheirTarget()
	{
		OwnedPlayer(15, -2);
		CameraFollowSingle single = Follower<CameraFollowSingle>();
		CameraSingle fixedCamera = Follower<CameraSingle>();
		fixedCamera.collLeft = Make("Left");
		fixedCamera.collRight = Make("Right");
		fixedCamera.isMove = true;
		Host.Frame();
		fixedCamera.ObjectCamera(GameObject.FindGameObjectsWithTag("Player"));
		Host.Run(3f);
		// With the player at (15,-2), CameraFollowSingle settles at x 11 and y 0, while
		// CameraSingle, given the Player list, settles at x 15 and y 0.
		Assert.Equal(new Vector3(11, 0, -10), single.transform.position);
		Assert.Equal(new Vector3(15, 0, -10), fixedCamera.transform.position);
	}

	[Fact]
	public void ChooseCameraSwitchesItsFirstChildOn()
	{
		GameObject chooser = Make("Chooser");
		GameObject first = Make("First", chooser);
		first.SetActive(false);
		Make("Second", chooser).SetActive(false);
		chooser.AddComponent<ChooseCamera>();
		Host.Frame();
		// Only the first child is switched on; the second stays off.
		Assert.True(first.activeSelf);
		Assert.False(chooser.transform.GetChild(1).gameObject.activeSelf);
	}
}
