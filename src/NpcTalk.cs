/*
 * Shows a dialog read line by line from a text asset, with a portrait chosen per line, and keeps
 * every networked peer on the same line. Enabling the object starts talking; Update then pauses
 * game time, shows the talk camera and draws the current line each frame. next, Back and Skip send
 * RPCs to all peers, which move lineNumber or close the dialog and restore time. Closing
 * deactivates the object, and OnDisable loads EndMission when isEndmission is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class NpcTalk : MonoBehaviour
{
	public static NpcTalk Instantce;

	public TextAsset testFile;
	public Text guiText;
	public Image Npc;
	public Scrollbar scollBar;
	public GameObject cameraTalking;

	private string[] dialogLines;
	private int lineNumber = 0;
	public int[] player0;
	public int[] player1;
	public int[] player2;
	public int[] player3;
	public int[] player4;
	public int[] player5;
	public int[] player6;
	public int[] player7;
	public int[] player8;
	public int[] player9;
	public bool isEndmission;

	public bool isTalking;
	// Use this for initialization
	void Start ()
	{
		Instantce = this;
		if (testFile)
		{
			// Each element of dialogLines is one displayed page; lineNumber indexes into it.
			dialogLines = testFile.text.Split (new char[]{'\n'});
		}
	}

	void OnEnable ()
	{
		isTalking = true;
		
	}

	void OnDisable ()
	{
		isTalking = false;
		if (isEndmission)
		{ 
			Application.LoadLevel ("EndMission");
		}
	}


	void Update ()
	{
		if (isTalking)
		{
			cameraTalking.SetActive (true);
			// Re-applied every frame while talking, so game time stays frozen until NextRPC or
			// SkipRPC sets it back to 1.
			Time.timeScale = 0;

			if (lineNumber < 0)
			{
				lineNumber = 0;
			}

			ReturnPlayer ();
			string line = dialogLines [lineNumber];
			guiText.text = line;
		}
		else
		{
			cameraTalking.SetActive (false);
		}
	}

	public void next ()
	{
		// RPCMode.All runs NextRPC on the caller as well as on every peer, so all screens advance
		// together.
		networkView.RPC ("NextRPC", RPCMode.All);
	}

	[RPC]
	private void NextRPC ()
	{
		if (lineNumber < dialogLines.Length - 1)
		{
			scollBar.value = 1.0f;
			lineNumber++;
		}
		else
		{
			lineNumber = 0;
			// Deactivating the object runs OnDisable at once, which may load EndMission before the
			// remaining lines run.
			gameObject.SetActive (false);
			cameraTalking.SetActive (false);
			isTalking = false;
			Time.timeScale = 1;
		}
	}

	public void Back ()
	{
		// Checked on the caller only, so BackRPC is not sent from the first line; Update also
		// clamps any negative index to 0.
		if (lineNumber > 0)
		{
			networkView.RPC ("BackRPC", RPCMode.All);
		}
	}

	[RPC]
	private void BackRPC ()
	{
		scollBar.value = 1.0f;
		lineNumber--;
	}

	public void Skip ()
	{
		networkView.RPC ("SkipRPC", RPCMode.All);
	}

	[RPC]
	private void SkipRPC ()
	{
		lineNumber = 0;
		scollBar.value = 1.0f;
		gameObject.SetActive (false);
		cameraTalking.SetActive (false);
		isTalking = false;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Every array is scanned each frame; when a line index appears in several arrays the last
	/// matching one wins, and a line in none keeps the previous portrait.
	/// </summary>
	public void ReturnPlayer ()
	{
		foreach (int i in player0)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/icon_npc_captain");
			}
		}
		foreach (int i in player1)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/icon_npc_sscommander");
			}
		}
		foreach (int i in player2)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/menu_char_selection_01");
			}
		}
		foreach (int i in player3)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/menu_char_selection_02");
			}
		}
		foreach (int i in player4)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/menu_char_selection_03");
			}
		}

		foreach (int i in player5)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/menu_char_selection_04");
			}
		}

		foreach (int i in player6)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/menu_char_selection_05");
			}
		}

		foreach (int i in player7)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/menu_char_selection_06");
			}
		}

		foreach (int i in player8)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/menu_char_selection_07");
			}
		}

		foreach (int i in player9)
		{
			if (i == lineNumber)
			{
				Npc.sprite = Resources.Load<Sprite> ("Shop/Sphia");
			}
		}
	}
}
