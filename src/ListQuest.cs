/*
 * Shows up to three active, unclaimed quests from Achieve's table in the first three child rows of
 * this object and handles claim clicks. Start builds the filtered list and fills the rows.
 * ClarmReward marks a quest claimed, activates the next one, adds the quest's diamond amount to
 * the stored total and redraws the rows.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class ListQuest : MonoBehaviour {
	Dictionary<string, Property> props ;
	Dictionary<string, Property> displayProps ;

	public Text txt_money;
	public Text txt_diamond;
	
	public AudioClip clip;
	// Use this for initialization
	void Start () {
		// Shares Achieve's live Property objects, so changes made there show up here on the next
		// redraw.
		props=Achieve.Instance.mProps;
		displayProps = new Dictionary<string, Property>(); 
		LoadALLQuest();
		LoadQuest();
	}
	private void LoadALLQuest()
	{
		displayProps.Clear();
		foreach (var p in props)
		{
			// Keeps completed but unclaimed quests (state 1), so they can be claimed, and drops
			// claimed ones (state 2).
			if(p.Value.mIsActive && p.Value.mReward<2)
			{ displayProps.Add(p.Key,p.Value);}
		}
	}
	private void LoadQuest()
	{
		int i=0;
		foreach( var p in displayProps)
		{	
			if(displayProps.Count>i)
			{
				transform.GetChild(i).GetChild(0).GetComponent<Slider>().maxValue=p.Value.mInitialValue;
				transform.GetChild(i).GetChild(2).GetComponent<Text>().text=  p.Value.mDescription+"["+p.Value.mValue.ToString()+"/"+p.Value.mInitialValue.ToString()+"]";
				transform.GetChild(i).GetChild(6).GetComponent<Text>().text=p.Value.mName;
				Image img =  transform.GetChild(i).GetChild(1).GetComponent<Image>();
				img.sprite = Resources.Load<Sprite>(p.Value.mImage);
				transform.GetChild(i).GetChild(4).GetChild(1).GetComponent<Text>().text= p.Value.mDiaMon.ToString();
				transform.GetChild(i).GetChild(5).GetChild(1).GetComponent<Text>().text= p.Value.mDiaMon.ToString();
				// The claim button in child 5 is shown only for completed quests and is scaled to
				// zero otherwise.
				if (p.Value.mReward==1){
					transform.GetChild(i).GetChild(5).localScale=new Vector3(1,1,1);
				}else {transform.GetChild(i).GetChild(5).localScale=new Vector3(0,0,0);}
			}
			i++;
		}
		// With fewer than three quests, rows from that count up to index 2 are hidden; for
		// example, one quest hides rows 1 and 2.
		if (displayProps.Count==0 || displayProps.Count ==1 || displayProps.Count ==2 ){
		for (int j=displayProps.Count;j<3;j++)
		{
			transform.GetChild (j).localScale = new Vector3 (0, 0, 0);
		}
	
		}
	}
	public void ClarmReward(Text key)
	{
		AudioSource.PlayClipAtPoint (clip, transform.position);
		// key.text is the quest name that LoadQuest wrote into child 6 of the row.
		Achieve.Instance.mProps [key.text].mReward = 2;
		Achieve.Instance.mProps[key.text].mIsActive=false;
		PlayerPrefs.SetString (key.text,"False");
	
		PlayerPrefs.SetString (key.text + "reward", "2");
		Achieve.Instance.ActiveNextQuest();
		PlayerPrefs.SetFloat ("p_Diamond",PlayerPrefs.GetFloat ("p_Diamond")+props[key.text].mDiaMon);
		txt_money.text=PlayerPrefs.GetFloat ("p_Money").ToString();
		txt_diamond.text=PlayerPrefs.GetFloat ("p_Diamond").ToString();
		LoadALLQuest();
		LoadQuest();

	}

}
