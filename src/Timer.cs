/*
 * Networked match timer: only the server counts down, and when it ends it tells every peer to load
 * EndMission by RPC. Clients hide the countdown text. IncreaseGold is public so other components
 * can add points through the static Instance.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(NetworkView))]
public class Timer : MonoBehaviour
{
	public static Timer Instance;
	public int gold;
	public Text txtGold;	
	public int maxTime;
	private int currentTime;
	public Text txtTimeCountDown;

	// use for initialization

	void Start()
	{
		Instance = this;
		gold = 0;
		if (Network.isServer)
		{
			currentTime = maxTime;
			InvokeRepeating ("CountDown", 0, 1f);
		}
		else
		{
			txtTimeCountDown.enabled = false;
		}

	}
	
	void CountDown ()
	{
		// With maxTime 3, calls at 0, 1 and 2 seconds show 2, 1 and 0; the call at 3 seconds stops
		// the invoke and sends the RPC.
		if (currentTime > 0)
		{
			currentTime--;
			txtTimeCountDown.text = "Count Down : " + currentTime.ToString() ;
		}
		else if (currentTime <= 0)
		{
			CancelInvoke ();
			if (Network.isServer)
			{
				networkView.RPC ("NextSence", RPCMode.All);
			}
		}
	}

    public void IncreaseGold() {
        gold += 1;
        txtGold.text = "Points : " + gold.ToString();
    }

    [RPC]
    private void NextSence() { 
        Application.LoadLevel ("EndMission");
    }
	
}
