/*
 * Lets the player buy up to two castle upgrades with the shared gold from TimeCountDown, lighting
 * an indicator while the next upgrade is affordable.
 */
using UnityEngine;

public class CastleUpgrade : MonoBehaviour {
    public SpriteRenderer enableUpgrade;
    public int level =1;
    public Sprite x;
    CastleHealth castle;
    public int cost;
    SpriteRenderer spriteRenderer;
    void Start ()
    {
        castle = this.gameObject.GetComponent<CastleHealth>();
        cost = 50;
    }




    void Update ()
    {
        if(TimeCountDown.Instance.gold >= cost && level <3)
        {
            enableUpgrade.enabled = true;
        }
        else
        {
            enableUpgrade.enabled = false;
        }
	}

    private void OnMouseDown()
    {
        if (TimeCountDown.Instance.gold >= cost && level < 3)
        {
            UpgradeObject();
        }

    }

    /// <summary>
    /// Does no gold or level check itself, so callers must make it, as OnMouseDown does.
    /// </summary>
    public void UpgradeObject()
    {
        level++;
        TimeCountDown.Instance.gold -= cost;
        cost = cost * 2;
        // Health is reset rather than added to: level 2 gives 14000 and level 3 gives 16000,
        // however much damage was taken.
        castle.heathOfWall = 10000 +2000*level;
        this.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = x;
    }

}
