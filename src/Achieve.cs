/*
 * Keeps the game's quest table in memory and mirrors each quest's active flag, progress and reward
 * state to PlayerPrefs under the quest name, name + "value" and name + "reward". Start defines the
 * quests with their defaults, CountA then overwrites them with any saved values, and CheckQuest
 * marks those whose progress already meets the target. Gameplay calls ProcessQuest to add
 * progress, and the reward state moves from 0 (in progress) to 1 (target reached) to 2 (claimed,
 * through ReWard or the quest list). ActiveNextQuest switches on the next inactive, unfinished
 * quest, and the static Instance lets other scripts reach the same table.
 */
using UnityEngine;
using System.Collections.Generic;


public class Achieve : MonoBehaviour {
	/// <summary>
	/// Assigned in Start rather than Awake, so a script that reads it from its own Start, as the
	/// quest list does, needs this Start to have run first.
	/// </summary>
	public static Achieve Instance;
	/// <summary>
	/// Quest table keyed by quest name; the same name is the prefix of each quest's PlayerPrefs
	/// keys.
	/// </summary>
	public Dictionary<string, Property> mProps;
	/// <summary>
	/// Scratch tally used only by CountQuest, reset at the start of each call.
	/// </summary>
	int count = 0;
		
	/// <summary>
	/// Writes through the indexer, so a repeated name replaces the earlier quest instead of
	/// throwing. theValue becomes the starting progress and theInitialValue the target to reach.
	/// </summary>
	public void defineProperty( string theName, string theImage,  int theInitialValue,
		                     string theDescription,int theValue, string theTags,bool theIsActive,int theDiamon,int theReward ) {		
		mProps [ theName ] = new Property ( theName , theImage,theInitialValue , theDescription, theValue,theTags, theIsActive,theDiamon,theReward );
		
	}
	
	public void Awake()
	{
		// Keeps this object across scene loads, so the quest table and Instance survive level
		// changes and OnLevelWasLoaded can fire.
		DontDestroyOnLoad(this);
	}
	
	public void Start() 
	{
		Instance = this;
		// Created here, so mProps is null until this Start has run.
		mProps = new Dictionary<string, Property>();
		
		// Only the first three quests start active; the rest wait for ActiveNextQuest. The final 0
		// puts every quest in the in-progress state.
		defineProperty( "enemy1","monster_icons/icon_monster_tim", 100,
			               "Kill 100 Purple Infection ", 0 ,"Kill"	, true,1,0);
		defineProperty ("Monster_02","monster_icons/icon_monster_xanh" ,100,
		                "Kill 100 Green Infection" ,0,"Kill",	true,1,0);
		defineProperty ("Enemy4","monster_icons/icon_monster_rangcua", 100,
		                "Kill 100 Saw Infection" ,0	,"Kill",true,1,0);
		defineProperty ("Monster_03", "monster_icons/icon_monster_ga",	100,
		                "Kill 100 Chicken Infection", 0 ,"Kill"	, false,1,0); 
		defineProperty ("enemy5","monster_icons/icon_monster_nhen" ,100, 
		                "Kill 100 Spider Infection" 	,0	,"Kill",false,1,0);
		defineProperty ("SS_soldier_v1","monster_icons/icon_monster_ss",100,
		                "Kill 100 SS" ,0	,"Kill",false,1,0);
		defineProperty ("Tank_GO" ,"monster_icons/icon_monster_xetang" ,100,
		                "Kill 100 Tanks " ,0	,"Kill",false,1,0);
		defineProperty ("Car1","monster_icons/icon_monster_xesung", 10,
		                "Kill 10 Cars " ,0	,"Kill",false,1,0);
		defineProperty ("Enemy7", "monster_icons/icon_monster_bansung",100,
		                "Kill 100 Gun infection ",0 ,"Kill", false,1,0);
		defineProperty("Boss_01","monster_icons/icon_monster_boss01",5,
		              "Kill 5 Boss 1",0 ,"Kill"	, false,1,0);
		defineProperty("Boss_03","monster_icons/icon_monster_boss02",5,
		              "Kill 5 Boss 2",0 ,"Kill"	, false,1,0);
		defineProperty("MyBoss","monster_icons/icon_monster_boss03",5,
		              "Kill 5 Boss 3",0 ,"Kill"	, false,1,0);
		defineProperty("KillEnemy","monster_icons/icon_monster_tim",1000,
		              "Kill 1000  enemies  ",0 ,"Kill"	, false,3,0);
		defineProperty ("Die5Time","monster_icons/icon_monster_boss03",5,
						"Die 5 Times",0 ,"Kill"	, false,1,0);
		
		defineProperty("Passstage5","monster_icons/icon_monster_boss03",5,
		              "Pass Stage 5 in story",0 ,"Kill"	, false,1,0);
		defineProperty ("Passstage10","monster_icons/icon_monster_boss03",5,
		                "pass the Last Stage in story",0 ,"Kill"	, false,3,0);
		
		// The second tier reuses the same monsters under names prefixed with 1, giving each its
		// own PlayerPrefs keys and a higher target, e.g. 200 kills instead of 100.
		defineProperty( "1enemy1","monster_icons/icon_monster_tim", 200,
		               "Kill 200 Purple Infection ", 0 ,"Kill"	, false,2,0);
		defineProperty ("1Monster_02","monster_icons/icon_monster_xanh" ,200,
		                "Kill 200 Green Infection" ,0,"Kill",	false,2,0);
		defineProperty ("1Enemy4","monster_icons/icon_monster_rangcua", 200,
		                "Kill 200 Saw Infection" ,0	,"Kill",false,2,0);
		defineProperty ("1Monster_03", "monster_icons/icon_monster_ga",	200,
		                "Kill 200 Chicken Infection", 0 ,"Kill"	, false,2,0); 
		defineProperty ("1enemy5","monster_icons/icon_monster_nhen" ,200, 
		                "Kill 200 Spider Infection" 	,0	,"Kill",false,2,0);
		defineProperty ("1SS_soldier_v1","monster_icons/icon_monster_ss",200,
		                "Kill 200 SS" ,0	,"Kill",false,2,0);
		defineProperty ("1Tank_GO" ,"monster_icons/icon_monster_xetang" ,200,
		                "Kill 200 Tanks " ,0	,"Kill",false,2,0);
		defineProperty ("1Car1","monster_icons/icon_monster_xesung", 30,
		                "Kill 30 Cars " ,0	,"Kill",false,2,0);
		defineProperty ("1Enemy7", "monster_icons/icon_monster_bansung",200,
		                "Kill 200 Gun infection ",0 ,"Kill", false,2,0);
		defineProperty("1Boss_01","monster_icons/icon_monster_boss01",10,
		              "Kill 10 Boss 1",0 ,"Kill"	, false,2,0);
		defineProperty("1Boss_03","monster_icons/icon_monster_boss02",10,
		              "Kill 10 Boss 2",0 ,"Kill"	, false,2,0);
		defineProperty("1MyBoss","monster_icons/icon_monster_boss03",10,
		              "Kill 10 Boss 3",0 ,"Kill"	, false,2,0);
		defineProperty("1KillEnemy","monster_icons/icon_monster_tim",3000,
		              "Kill 3000  enemies  ",0 ,"Kill"	, false,5,0);



		// Saved state has to be loaded before CheckQuest runs, otherwise the check would only see
		// the default progress of 0.
		CountA ();
		CheckQuest();
	
		
	}
	
	public void  CountA()
	{
		// Only fields of the stored Property objects are assigned, and the dictionary itself is
		// not changed, so the enumeration stays valid.
		foreach (KeyValuePair<string,Property> a in mProps  ) 
		{
			if ( PlayerPrefs.HasKey (a.Key) )
			{
				// The active flag is saved as bool.ToString text (True or False). A saved string
				// that bool.Parse or int.Parse cannot read throws here.
				mProps[ a.Key].mIsActive = bool.Parse( PlayerPrefs.GetString(a.Key));
			}
			
			if ( PlayerPrefs.HasKey (a.Key + "value") )
			{
				mProps[ a.Key].mValue = int.Parse( PlayerPrefs.GetString(a.Key + "value") );
			}
			
			
			if ( PlayerPrefs.HasKey (a.Key + "reward") )
			{
				mProps[ a.Key].mReward = int.Parse( PlayerPrefs.GetString(a.Key + "reward") );
			}
		}
	}
	
	
	
	/// <summary>
	/// Adds value to the progress of quest key only if it is active and still in progress. For
	/// example, enemy1 at 99 with target 100, plus 1, reaches 100, so its reward state becomes 1
	/// and is saved. An unknown, inactive or finished key changes nothing.
	/// </summary>
	public void  ProcessQuest( string key, int value )
	{
		foreach (KeyValuePair<string,Property> a in mProps  ) 
		{
			if ( a.Key.Equals ( key )
			    && a.Value.mReward < 1
			    && a.Value.mIsActive)
			{
				
				a.Value.mValue += value;
				PlayerPrefs.SetString ( a.Key + "value", a.Value.mValue.ToString() );
				
				if ( a.Value.mValue >= a.Value.mInitialValue )
				{
					a.Value.mReward = 1;
					PlayerPrefs.SetString ( a.Key + "reward", a.Value.mReward.ToString() );
				}
				
				// Dictionary keys are unique, so the loop can stop at the first match.
				break;
			}
		}
		
		// CountA runs one second later even when no quest matched, reloading every quest's fields
		// from PlayerPrefs.
		Invoke ( "CountA", 1f );
	}
	
	
	/// <summary>
	/// Marks as completed each active, in-progress quest whose progress already meets its target,
	/// without adding any progress. Claimed quests (state 2) are skipped.
	/// </summary>
	public void CheckQuest()
	{	
		foreach (KeyValuePair<string,Property> a in mProps  ) 
		{
			if ( a.Value.mReward < 1
			    && a.Value.mIsActive
			    && a.Value.mValue >= a.Value.mInitialValue )
			{
				
				
				a.Value.mReward = 1;
				PlayerPrefs.SetString ( a.Key + "reward", a.Value.mReward.ToString() );
			}
		}
	}
	
	/// <summary>
	/// Applies the same completion test as CheckQuest, but logs every quest's state and each quest
	/// that it newly completes.
	/// </summary>
	public void CheckQuestInGame()
	{	
		foreach (KeyValuePair<string,Property> a in mProps  ) 
		{
			Debug.Log ("Checkkey"+a.Key +" isactive = "+a.Value.mIsActive+" value ="+a.Value.mValue+"init "+a.Value.mInitialValue);
			if ( a.Value.mReward < 1
			    && a.Value.mIsActive
			    && a.Value.mValue >= a.Value.mInitialValue )
			{
				
				
				a.Value.mReward = 1;
				
					Debug.Log ("Hoan thanh nhiem vu "+a.Value.mDescription );
				PlayerPrefs.SetString ( a.Key + "reward", a.Value.mReward.ToString() );
			}
		}
	}
	
	/// <summary>
	/// Marks the quest claimed and inactive, in memory and in PlayerPrefs, so CountA keeps it so.
	/// </summary>
	public void  ReWard( string key)
	{       
		// A name that is not in mProps throws KeyNotFoundException here.
		mProps [key].mReward = 2;
		mProps[key].mIsActive=false;
		PlayerPrefs.SetString ( key + "reward", mProps[key].mReward.ToString() );
		PlayerPrefs.SetString ( key, mProps[key].mIsActive.ToString() );
	
		
	}
	
	/// <summary>
	/// Activates at most one quest: the first one, in enumeration order, that is inactive with a
	/// reward state below 1, and saves its flag. If no such quest is left, it does nothing.
	/// </summary>
	public void  ActiveNextQuest()
	{
	
		foreach (KeyValuePair<string,Property> a in mProps  )
		{
			if ( a.Value.mReward < 1)
			{
				if(mProps[ a.Key ].mIsActive==false)
			
				{
			    
			    mProps[ a.Key ].mIsActive = true;
				PlayerPrefs.SetString ( a.Key, a.Value.mIsActive.ToString()  );
				break;
				}
			}		
			
		}
		
	}

	/// <summary>
	/// Unity sends this after each scene load; because the object survives loads, completions are
	/// rechecked on every level.
	/// </summary>
	public void OnLevelWasLoaded()
	{
		CheckQuest();
	}
	
	/// <summary>
	/// Counts quests in state 1 whose reward key exists in PlayerPrefs; for example, two such
	/// quests return 2.
	/// </summary>
	public int CountQuest()
	{
		count = 0;
		foreach (KeyValuePair<string, Property> a in mProps)
		{
			if (PlayerPrefs.HasKey(a.Key + "reward")
			 && a.Value.mReward == 1 )
			{
				count++;
			}
		}
		return count;
	}
}
