using UnityEngine;
/// <summary>
/// Class Item này chứa các thông tin của một items chứ ko phải là vũ khí (class này chứa data)
/// </summary>
public class Items{
	//Các tham số của 1 vật phẩm hay vũ khí gì đó
	public int itemId;
	/// <summary>
	/// Display name; getdataWeapon copies it into child 4 of each shop row.
	/// </summary>
	public string itemName;
	/// <summary>
	/// Resources folder prefix; itempath + itemIcon is the full path passed to
	/// Resources.Load&lt;Sprite&gt;.
	/// </summary>
	public string itempath;
	public string itemIcon;
	public string ItemHover;
	public string itemDescription;
	public GameObject itemModel;
	public int	itemDamage;
	public int itemValue;
	public int	itemBulet;
	public int itemTotalBulet;
	public int itemAttackSpeed;
	public string itemWeaponShootAnimation;
	public float itemTime;
	public string itemType;
	/// <summary>
	/// Coin price compared against "p_Money" in BuyItemConfirm and shown in child 8 of a shop row.
	/// </summary>
	public float itemPrice;		
	/// <summary>
	/// The row's lock overlay (child 9) is hidden once the stored "Level" is at least this value.
	/// </summary>
	public int itemLevelUnlock;
	public int itemCountry;
	public WeaponType weaponType;
	public string category;
	/// <summary>
	/// Selects the shop tab and the equip slot: "Player", "SMG", "Pistol", "Knife" or "Mech".
	/// </summary>
	public string tag;

	/// <summary>
	/// Empty constructor: every field keeps its default (null, 0).
	/// </summary>
	public Items ()
	{
		
	}
	/// <summary>
	/// Without a country: country 0, which DataShop.GetByCountryAndType reads as any country.
	/// </summary>
	public Items(int id,string name,string path,string Icon,string hover,string description,int damage,int  currentBullet,int totalBulet,int attackSpeed,string weaponShootAnimation,float time,string type,string Category,string Tag,float price,int level)
		: this(id,name,path,Icon,hover,description,damage,currentBullet,totalBulet,attackSpeed,weaponShootAnimation,time,type,Category,Tag,price,level,0){
	}
	/// <summary>
	/// Initializes a new instance of the <see cref="Items"/> class.
	/// </summary>
	/// <param name="id">Identifier.</param>
	/// <param name="name">Name.</param>
	/// <param name="path">Path.</param>
	/// <param name="Icon">Icon.</param>
	/// <param name="hover">Hover.</param>
	/// <param name="description">Description.</param>
	/// <param name="damage">Damage.</param>
	/// <param name="currentBullet">Current bullet.</param>
	/// <param name="totalBulet">Total bulet.</param>
	/// <param name="attackSpeed">Attack speed.</param>
	/// <param name="weaponShootAnimation">Weapon shoot animation.</param>
	/// <param name="time">Time.</param>
	/// <param name="type">Type.</param>
	/// <param name="Category">Category.</param>
	/// <param name="Tag">Tag.</param>
	/// <param name="price">Price.</param>
	/// <param name="level">Level.</param>
	/// <param name="country">Country.</param>
	public Items(int id,string name,string path,string Icon,string hover,string description,int damage,int  currentBullet,int totalBulet,int attackSpeed,string weaponShootAnimation,float time,string type,string Category,string Tag,float price,int level,int country){
		// Copies each argument straight into its field. weaponType and itemModel are not set here.
		this.itemId=id;
		this.itemName=name;
		itempath = path;
		this.itemIcon=Icon;
		this.ItemHover = hover;
		this.itemDescription=description;
		this.itemDamage=damage;
		this.itemBulet=currentBullet;
		this.itemTotalBulet=totalBulet;
		this.itemAttackSpeed=attackSpeed;
		this.itemWeaponShootAnimation=weaponShootAnimation;
		this.itemTime=time;
		this.itemType=type;
		this.category = Category;
		this.tag = Tag;
		this.itemPrice=price;
		this.itemLevelUnlock=level;
		this.itemCountry=country;
	}

}
