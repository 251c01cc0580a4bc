/*
 * Runs the same networked, portrait-driven dialog as the paused version, but leaves game time
 * running and also advances on its own. A repeating invoke steps to the next line every six
 * seconds after a five second delay, and at the last line loads senceNavigation when isNavigate is
 * set. Manual next, Back and Skip go through RPCs to all peers. With isNavigate, advancing by hand
 * or disabling the object also loads that scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class talkNoTimescale : MonoBehaviour
{
	public static talkNoTimescale Instantce;
	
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
	public bool isEndmission;
	public bool isNavigate;
	public string senceNavigation = "conversation";
	
	public bool isTalking;
	// Use this for initialization
	void Start ()
	{
		Instantce = this;
		if (testFile)
		{
			dialogLines = testFile.text.Split (new char[]{'\n'});
		}
		// Advances happen at 5, 11, 17 seconds and so on; with three lines, the last shows from 11
		// seconds and the 17 second call navigates.
		InvokeRepeating("animationBytime", 5, 6);
	}
	
	void animationBytime()
	{
		if (lineNumber < dialogLines.Length - 1) {
			lineNumber++;
		} else if (isNavigate) {
			// At the last line without isNavigate, the invoke keeps running but changes nothing.
			Application.LoadLevel(senceNavigation);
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
		}
		// Deactivating through NextRPC or SkipRPC runs this, so with isNavigate closing the dialog
		// also loads senceNavigation.
		if (isNavigate) {
			Application.LoadLevel(senceNavigation);
		}
	}
	
	
	void Update ()
	{
		if (isTalking)
		{
			cameraTalking.SetActive (true);
			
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
			gameObject.SetActive (false);
			cameraTalking.SetActive (false);
			isTalking = false;
			Time.timeScale = 1;
		}
		// Runs after either branch, so with isNavigate any manual advance loads senceNavigation,
		// not just the one past the last line.
		if (isNavigate) {
			Application.LoadLevel(senceNavigation);
		}
	}
	
	public void Back ()
	{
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
	/// Each frame every array is checked in order and the last one holding lineNumber sets the
	/// portrait; a line listed in none keeps the previous portrait.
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
		
	}
}
