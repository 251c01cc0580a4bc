/*
 * When a Player-tagged collider enters, hides the joystick locally and tells every peer to hide
 * this trigger, optionally show the victory panel, and open npcTalk three seconds later.
 */
using UnityEngine;

public class TalkTrigger : MonoBehaviour
{

	public GameObject npcTalk;

	public GameObject PanelVictory;

	public bool isVictory = true;	

	public void OnTriggerEnter2D (Collider2D other)
	{

		if (other.gameObject.tag == "Player")
		{
			GameObject.Find ("joy_stick").SetActive (false);
			networkView.RPC ("Talk", RPCMode.All);
		}

	}

	[RPC]
	private void Talk ()
	{

		// Zero scale hides the trigger visually while it stays active, so the pending Invoke still
		// fires.
		transform.localScale = new Vector3 (0, 0, 0);
		if (isVictory)
		{ 
			PanelVictory.SetActive (true);
		}
		Invoke ("NextScene", 3.0f);
	}

	void NextScene ()
	{ 
		npcTalk.SetActive (true);
	}
}
