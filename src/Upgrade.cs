/*
 * Lets the player click a wall to buy a level using TimeCountDown gold, raising the wall's health
 * and swapping its level icon. The upgrade marker shows only while gold covers the cost.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour
{
	public SpriteRenderer enableUpgrade;
	
	public int level = 1;

	public int cost = 10;

	private WallDefenseSingle blockage;

	private SpriteRenderer spriteRenderer;
	// Use this for initialization
	
	void Start ()
	{
		blockage = gameObject.GetComponent<WallDefenseSingle> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (TimeCountDown.Instance.gold >= cost)
		{
			enableUpgrade.enabled = true;
		}
		else
		{
			enableUpgrade.enabled = false;
		}
	}

	void OnMouseDown ()
	{
		if (TimeCountDown.Instance.gold >= cost)
		{
			UpgradeObject ();
		}
	}
	
	public void UpgradeObject ()
	{
		level += 1;
		TimeCountDown.Instance.gold -= cost;
		cost = cost*2;
		// Health is set outright, not added, so damage already taken is reset; from level 1 with
		// cost 10, one upgrade gives level 2, health 5500, next cost 20 and icon path icon_lvl_20.
		blockage.heathOfWall = 4500+500*level;
		gameObject.transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("Images/IconLevel/icon_lvl_"+level+"0");
	}
}
