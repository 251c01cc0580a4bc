/*
 * Checks the multiplayer flow against the Host test double. A host form trims its fields into
 * StaticClass and loads GameStart, whose Network object starts a server and lists it with the
 * master server only when a name is set. A browser lists games as GUI buttons and joins one with a
 * password. Further tests cover player counting, level changes and disconnects, and a loading
 * screen that enables the enemy spawner only on a server. The tests share StaticClass statics, so
 * the constructor resets them before each test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Hosting a game, finding and joining one, and the network level flow.
public class NetworkGameTests : EngineTest
{
	public NetworkGameTests()
	{
		// Clearing the name is what lets a plain load of GameStart host without registering, which
		// the story-level test relies on.
		StaticClass.ServerName = StaticClass.Password = StaticClass.serverDescription = null;
		StaticClass.numberOfPlayer = 0;
		// Each load of GameStart builds a fresh Network object carrying NetworkConnection, and
		// that component does the hosting.
		Host.Scene("GameStart", () => Make("Network").AddComponent<NetworkConnection>());
	}

	/// <summary>
	/// PassData reads its input from these three text fields and writes any message to the alert
	/// text.
	/// </summary>
	static PassDataToStartServer HostForm(string name, string password, string description)
	{
		PassDataToStartServer form = Make("Form").AddComponent<PassDataToStartServer>();
		form.serverName = Part<Text>("name");
		form.serverName.text = name;
		form.serverPassword = Part<Text>("password");
		form.serverPassword.text = password;
		form.serverDescription = Part<Text>("description");
		form.serverDescription.text = description;
		form.alert = Part<Text>("alert");
		return form;
	}

	// Hosts a game as GameStart's "Network" object does, then leaves it, so this peer can look
	// for games.
	static void HostAndLeave(string name, string password, string description)
	{
		StaticClass.ServerName = name;
		StaticClass.Password = password;
		StaticClass.serverDescription = description;
		GameObject network = Make("Network");
		network.AddComponent<NetworkConnection>();
		// One frame lets NetworkConnection start the server and register it. The 200 ms disconnect
		// and the destroy then leave only the listing, so this peer can browse as a client.
		Host.Frame();
		Network.Disconnect(200);
		Object.Destroy(network);
	}

	[Fact]
	public void HostingKeepsTheTrimmedFormAndRegistersTheGameInGameStart()
	{
		// Leading and trailing spaces are trimmed from every field before it reaches StaticClass.
		HostForm("  Night Raid ", " secret ", " two rounds ").PassData();
		Assert.Equal("Night Raid", StaticClass.ServerName);
		Assert.Equal("secret", StaticClass.Password);
		Assert.Equal("two rounds", StaticClass.serverDescription);
		Assert.Equal("GameStart", Application.loadedLevelName);
		// The server starts on the next frame, and the host counts itself, so numberOfPlayer is 1.
		Host.Frame();
		Assert.True(Network.isServer);
		Assert.Equal(1, StaticClass.numberOfPlayer);
		// Exactly one TestServer entry comes back, and it is flagged as password protected because
		// a password was set.
		MasterServer.RequestHostList("TestServer");
		HostData game = MasterServer.PollHostList().Single();
		Assert.Equal("Night Raid", game.gameName);
		Assert.Equal("two rounds", game.comment);
		Assert.True(game.passwordProtected);
	}

	[Fact]
	public void ABlankNameAsksForOneAndAStoryLevelHostsWithoutRegistering()
	{
		PassDataToStartServer form = HostForm("   ", "", "");
		form.PassData();
		// A name made only of spaces trims to nothing, so PassData shows the alert and loads no
		// level.
		Assert.Equal("Insert Server Name!", form.alert.text);
		Assert.Equal("", Application.loadedLevelName);

		// With no name set, loading GameStart directly still starts a server but lists nothing.
		Application.LoadLevel("GameStart");
		Host.Frame();
		Assert.True(Network.isServer);
		MasterServer.RequestHostList("TestServer");
		Assert.Empty(MasterServer.PollHostList());
	}

	static RefreshServerList Browser(string password)
	{
		RefreshServerList list = Make("Browser").AddComponent<RefreshServerList>();
		list.inputPw = Part<Text>("password");
		list.inputPw.text = password;
		// One frame lets the browser start up before RefreshButton is called.
		Host.Frame();
		return list;
	}

	[Fact]
	public void RefreshListsEachGameAsAButtonAndClickingJoinsItWithTheTrimmedPassword()
	{
		HostAndLeave("Open Game", "", "all welcome");
		HostAndLeave("Locked Game", "pw", "friends");
		RefreshServerList list = Browser(" pw ");
		list.RefreshButton();
		Host.Frame();
		// Each label is a space, the game name, six spaces and the description, in host-list
		// order.
		Assert.Equal(new[] { " Open Game      all welcome", " Locked Game      friends" }, Host.GuiButtons);
		// The typed " pw " is trimmed to "pw", which matches the locked game.
		Host.ClickGui(" Locked Game      friends");
		Host.Frame();
		Assert.True(Network.isClient);
		// Index 1 is Locked Game, the second game hosted.
		Assert.Equal(MasterServer.PollHostList()[1].guid, Host.JoinedGame);
		Assert.Equal("GameStart", Application.loadedLevelName);
		// On a client, the Network object in the newly loaded GameStart starts no server.
		Host.Frame();
		Assert.False(Network.isServer);
	}

	[Fact]
	public void AWrongPasswordDoesNotJoinAndNoListIsDrawnWhileHosting()
	{
		HostAndLeave("Locked Game", "pw", "friends");
		RefreshServerList list = Browser("nope");
		list.RefreshButton();
		Host.ClickGui(" Locked Game      friends");
		Host.Frame();
		Assert.False(Network.isClient);
		// The rejected join shows up as exactly one reported error.
		Assert.Single(Host.Errors);

		// Once this peer is a server, the browser draws no buttons.
		Network.InitializeServer(4, 25000, false);
		Host.Frame();
		Assert.Empty(Host.GuiButtons);
	}

	[Fact]
	public void ASecondRefreshWhileOneRunsStartsNoSecondPoll()
	{
		HostAndLeave("First", "", "");
		RefreshServerList list = Browser("");
		list.RefreshButton();
		// Second is hosted while the first refresh still runs, so 1.5 s later only First is
		// listed. The test expects a refresh started after that to show both games.
		Host.Run(1f);
		HostAndLeave("Second", "", "");
		list.RefreshButton();
		Host.Run(1.5f);
		Assert.Single(Host.GuiButtons);
		Host.Run(1f);
		list.RefreshButton();
		Host.Frame();
		Assert.Equal(2, Host.GuiButtons.Count);
	}

	[Fact]
	public void TheConnectionLoadsLevelsDisconnectsAndCountsThePlayers()
	{
		Application.LoadLevel("GameStart");
		Host.Frame();
		NetworkConnection network = GameObject.Find("Network").GetComponent<NetworkConnection>();
		// The server counts itself as 1, so two joins and one leave give 1 + 2 - 1 = 2.
		Host.PlayerConnected();
		Host.PlayerConnected();
		Assert.Equal(3, StaticClass.numberOfPlayer);
		Host.PlayerDisconnected();
		Assert.Equal(2, StaticClass.numberOfPlayer);

		// With two players a new SpawnBonus stays enabled. Once the count drops to 1, the next one
		// disables itself.
		SpawnBonus bonus = Make("Bonus").AddComponent<SpawnBonus>();
		Host.Frame();
		Assert.True(bonus.enabled);
		Host.PlayerDisconnected();
		SpawnBonus none = Make("Bonus2").AddComponent<SpawnBonus>();
		Host.Frame();
		Assert.False(none.enabled);

		network.NextSence("GameStart2");
		Assert.Equal("GameStart2", Application.loadedLevelName);
		// Disconnect on any NetworkConnection ends the server, not only on the one that started
		// it.
		Make("Network").AddComponent<NetworkConnection>().Disconnect(200);
		Assert.False(Network.isServer);
	}

	static EnemySpawnRandomNetwork LoadingScene()
	{
		// The spawner starts disabled. The test expects the loading manager to switch it on after
		// about one second, and only on a server.
		EnemySpawnRandomNetwork spawner = Make("Spawner").AddComponent<EnemySpawnRandomNetwork>();
		spawner.enabled = false;
		spawner.Enemy = new[] { Prefab("enemy1", "monster") };
		spawner.size = 1;
		Make("Loading").AddComponent<ManagerLoading>().x = spawner.gameObject;
		return spawner;
	}

	[Fact]
	public void LoadingSwitchesTheServersSpawnerOnAfterOneSecondButNotAClients()
	{
		Network.InitializeServer(4, 25000, false);
		EnemySpawnRandomNetwork spawner = LoadingScene();
		// The spawner is still off at 0.9 s and on by 1.1 s. The following frame spawns an enemy1
		// clone.
		Host.Run(0.9f);
		Assert.False(spawner.enabled);
		Host.Run(0.2f);
		Assert.True(spawner.enabled);
		Host.Frame();
		Assert.NotNull(GameObject.Find("enemy1(Clone)"));

		// After Host.Reset this peer joins a hosted game as a client, and its spawner is still off
		// 1.1 s later.
		Host.Reset();
		HostAndLeave("Game", "", "");
		MasterServer.RequestHostList("TestServer");
		Network.Connect(MasterServer.PollHostList()[0].guid);
		spawner = LoadingScene();
		Host.Run(1.1f);
		Assert.False(spawner.enabled);
	}
}
