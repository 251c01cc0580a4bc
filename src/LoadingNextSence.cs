/*
 * When a Player-tagged collider enters this trigger on the server, every peer shows the victory
 * panel and loads the named scene three seconds later.
 */
using UnityEngine;

public class LoadingNextSence : MonoBehaviour
{
    public string senceName;
    public Transform tranformGO;
    public GameObject PanelVictory;
    /// <summary>
    /// Latches after the first hit, so the RPC is sent only once.
    /// </summary>
    bool isActive;
    void Start()
    {
        isActive = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player") && Network.isServer && isActive == false)
        {
            isActive = true;
            // Drops any buffered RPCs for this view before broadcasting Load.
            Network.RemoveRPCs(networkView.viewID);
            networkView.RPC("Load", RPCMode.All);
        }
    }

    [RPC]
    void Load()
    {
        PanelVictory.SetActive(true);
        Invoke("NextScene", 3);
    }
    void NextScene()
    {
        Application.LoadLevel(senceName);
    }
}
