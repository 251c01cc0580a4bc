using UnityEngine;

/// <summary>
/// The scene's "Network" object. Unless this peer already hosts or has joined a game, it hosts
/// one with StaticClass.Password and lists it on the master server when StaticClass.ServerName is
/// set. It counts the players in StaticClass.numberOfPlayer and carries the level changes.
/// </summary>
public class NetworkConnection : MonoBehaviour {
	// RefreshServerList looks hosted games up under this type name.
	string RegistedGameName = "TestServer";
	int maxConnections = 4;
	int listenPort = 25000;

	void Start () {
		if (!Network.isClient && !Network.isServer) {
			Network.incomingPassword = StaticClass.Password;
			Network.InitializeServer(maxConnections, listenPort, false);
			StaticClass.numberOfPlayer = 1;
			// Story levels have no server name, so they are played without being listed.
			if (!string.IsNullOrEmpty(StaticClass.ServerName)) {
				MasterServer.RegisterHost(RegistedGameName, StaticClass.ServerName, StaticClass.serverDescription);
			}
		}
	}

	void OnPlayerConnected () {
		StaticClass.numberOfPlayer++;
	}

	void OnPlayerDisconnected () {
		StaticClass.numberOfPlayer--;
	}

	public void NextSence (string level) {
		Application.LoadLevel(level);
	}

	public void Disconnect (int timeout) {
		Network.Disconnect(timeout);
	}
}
