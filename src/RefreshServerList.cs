/*
 * Asks the master server for hosts registered under one game name and polls the reply for three
 * seconds. While neither client nor server, it draws a button for each host found. A click
 * connects, passing the typed password when the host requires one, then loads GameStart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RefreshServerList : MonoBehaviour
{
    /// <summary>
    /// Keeps a second refresh coroutine from starting while one is still polling.
    /// </summary>
    bool isRefreshing = false;
    string RegistedGameName = "TestServer"; 
    float refreshRequestLength = 3.0f;
    HostData[] hostData;
	public Text inputPw;
    public void RefreshButton()
    {
        if (!isRefreshing)
        {
            StartCoroutine("RefreshHostList");
        }
    }

    void OnGUI()
    {
        if (!Network.isClient && !Network.isServer)
        {
            if (hostData != null)
            {
                for (int i = 0; i < hostData.Length; i++)
                {
                    // Buttons stack 30 pixels apart starting at y=65, so the third host (i=2) sits
                    // at y=125.
                    if (GUI.Button(new Rect(Screen.width / 3, 65 + (30 * i), 300, 30), " " + hostData[i].gameName + "      " + hostData[i].comment))
                    {
                        Debug.Log("Connecting... ");
						if (hostData[i].passwordProtected)
                        {
                            Network.Connect(hostData[i],inputPw.text.Trim());
                        }
                        else
                        {
                            Network.Connect(hostData[i].guid);
                        }
                        // The scene loads in the same click, right after Connect is called.
                        Application.LoadLevel("GameStart");
                    }
                }
            }
        }
    }

    public IEnumerator RefreshHostList()
    {
        isRefreshing = true;
        Debug.Log("Refreshing...");

        MasterServer.RequestHostList(RegistedGameName);
        float TimeEnd = Time.time + refreshRequestLength;

        // hostData is overwritten each frame until the window ends, so the list kept is the last
        // poll.
        while (Time.time < TimeEnd)
        {
            hostData = MasterServer.PollHostList();
            yield return new WaitForEndOfFrame();
        }

        isRefreshing = false;

        if (hostData == null || hostData.Length == 0)
        {
            Debug.Log("No active server have been found.");
        }
        else
        {
            Debug.Log(hostData.Length + " have been found.");
        }
    }
}
