/*
 * Drives one networked player's weapons. It loads the equipped SMG, pistol and knife from saved
 * ids, adds built-in electric and gas guns, and then, on the owning client, reads input each frame
 * to fire, switch slots, reload and throw grenades. The input handlers spawn nothing themselves:
 * they send RPCs to all peers, and those RPC methods start coroutines such as PlayGun and
 * DelayGrenade that spawn projectiles, play sounds and drive the animator. Ammo is kept in
 * per-slot arrays; the active slot is copied into currentBulet, totalBulet and currentMag and
 * written back on a switch. The animator field swaps between the foot and mech animators as the
 * mech state changes.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
public class Mech_Gun : MonoBehaviour
{
    public Mech_Player1 player1;
    /// <summary>
    /// Counters for the selected slot only. ChangeWeaPon writes them back to the slot arrays before
    /// loading another slot, and Update shows them on the HUD every frame.
    /// </summary>
    public int totalBulet,currentMag,currentBulet;
    private Text currentBulletText,totalBulletText,currentGrenadeText;
	/// <summary>
	/// Per-slot loaded rounds, reserve rounds and magazine size, indexed like Weapon and
	/// indexWeapon. Start sizes them to 8, while LoadWeapon fills slots 0 to 4.
	/// </summary>
	public 	int []currentbulets;
	public  int []totalBulets;
	public 	int[]mag;
    Sprite myTexture;
    public GameObject bullet, pistolBullet, sniperBullet, grenade, shells;
    public float speed = 30f;
    public Items[] Weapon;
    public int grenadeCount = 10;
    /// <summary>
    /// Selected slot: 0 SMG, 1 pistol, 2 knife, 3 electric, 4 gas. It also picks the child
    /// transform used as the muzzle position.
    /// </summary>
    int indexWeapon;
    /// <summary>
    /// True while a DelayGrenade coroutine runs, which blocks another throw.
    /// </summary>
    bool isGrenade;
    private Animator animator;
    public Animator animatorPlayer, animatorMech;
    /// <summary>
    /// Static, so every Mech_Gun in the process shares it. It is set for the 1.5 s of ReloadGun and
    /// blocks firing during that time.
    /// </summary>
    public static bool isReloadGun;
    bool isLeft;
    
    /// <summary>
    /// Set by the Shoot RPC and read by PlayGun to pick the projectile and sound.
    /// </summary>
    string weaponType;
    /// <summary>
    /// True while PlayGun waits out a shot's fire interval. Update skips Shooting entirely
    /// meanwhile, grenades and the mech melee included.
    /// </summary>
    bool isShoot;
    Mech_Player1 scriptPlayer;
    #region key mapping
    /// <summary>
    /// One entry per KeysDefault value, filled by LoadKeyDefault.
    /// </summary>
    private InputManager[] inputManagers = new InputManager[13];
    InputManager ss;
    /// <summary>
    /// Set in Start, so the instance that started last is the one held here.
    /// </summary>
    public  static Mech_Gun Instance = null;
    #endregion
    
    #region Audio
    public AudioClip gunFireClip, gunReloadClip, pistolFireClip, sniperFireClip, outBulletClip, electricFireClip, knifeClip;
    public ParticleSystem electricParticle, GasParticle;
    public GameObject muzzleFlash, muzzleFlash1;
    public bool isActiveElectric, isActiveGas;
    /// <summary>
    /// True while GunFireClipPlay holds the AudioSource, so later shot sounds are skipped instead
    /// of cutting in.
    /// </summary>
    bool isPlaying;
    /// <summary>
    /// Makes the empty-magazine click play once per trigger hold; it is cleared when J is released.
    /// </summary>
    bool isOutAmmo;
    #endregion
    
    #region Mech
    /// <summary>
    /// Records which animator is active, so Mech and Player assign only when the state changes.
    /// </summary>
    bool isChange;
	public GameObject rocketMech;
	public Transform transformRocketMech;
	public Transform shellGunFront, bulletGunFront, bulletGunBack;
    #endregion
    void Awake()
    {
        // Starts on the foot animator; the Mech RPC swaps it later.
        animator = animatorPlayer;
		// The HUD texts are looked up by object name, so each of these objects must exist in the
		// scene when Awake runs.
		currentBulletText = GameObject.Find ("currentBulletText").GetComponent <Text>();
		totalBulletText = GameObject.Find ("totalBulletText").GetComponent <Text>();
		currentGrenadeText = GameObject.Find ("currentGrenadeText").GetComponent <Text>();
        LoadKeyDefault();
		

    }
    /// <summary>
    /// Builds the key table in enum order. Each entry takes the binding saved in PlayerPrefs under
    /// the enum name, or the enum's description as the default. ChangeWeaPon indexes the table by
    /// (int)KeysDefault, so this relies on each enum value equalling its position in GetValues.
    /// </summary>
    void  LoadKeyDefault()
    {
		int i = 0;
        foreach (KeysDefault kd in Enum.GetValues(typeof(KeysDefault)))
        {
			inputManagers[i] = new InputManager();
			inputManagers[i].key = kd.ToString();
			inputManagers[i].keyname = PlayerPrefs.GetString (kd.ToString(),Util.ToDescriptionString(kd));
			
			// Digit keys are stored as KeyCode names such as Alpha3. Dropping the first five
			// characters leaves 3, which is the name Input.GetKeyDown expects.
			if(inputManagers[i].keyname.Contains("Alpha"))
			{
				inputManagers[i].keyname = inputManagers[i].keyname.Substring(5);
			}
			
			i++;
        }
      
    }
    void Start()
    {		
	  Instance = this;
      isOutAmmo = false;
      scriptPlayer = GetComponentInParent<Mech_Player1>();
      // Update stops running on other peers' copies, so only the owner reads input.
      if (!networkView.isMine)
      {
          enabled = false;
      }
		 isLeft = false;
		 isShoot = false;
		 // Replaces any inspector-assigned Weapon array with eight empty slots before LoadWeapon
		 // fills them.
		 Weapon = new Items[8]; 
		 totalBulets = new int[8]; 
		 currentbulets = new int[8]; 
		 mag = new int[8]; 
		LoadWeapon();

    }
	
    void Update()
    {
        // Sent to all peers every frame; Mech and Player swap the animator only when the state
        // actually changes.
        if (scriptPlayer.isMech)
            networkView.RPC("Mech", RPCMode.All);
        else
            networkView.RPC("Player", RPCMode.All);
		
		
        if (!networkView.isMine) return;
        if (!player1.isDie&&player1.isActive)
        {
            if (!isShoot) Shooting();
            ChangeWeaPon();
            Reload();

        }
        // Particles are stopped on death even if the fire button was still held.
        if (player1.isDie)
        {
            GasParticle.Stop();
            electricParticle.Stop();
        }
        currentBulletText.text = currentBulet.ToString();
        totalBulletText.text = totalBulet.ToString();
        currentGrenadeText.text = grenadeCount.ToString();
    }
	/// <summary>
	/// Rebuilds the weapon list from saved shop ids and resets the five slots to full ammo.
	/// </summary>
	void LoadWeapon()
	{
		// The list is emptied first, so the block below always runs and its Add calls never meet
		// an existing key.
		scriptPlayer.listWeapon.Clear();
		if (scriptPlayer.listWeapon.Count < 5)
		{
			string smgId = PlayerPrefs.GetString("SMG");
            string pistolId = PlayerPrefs.GetString("Pistol");
            string knifeId = PlayerPrefs.GetString("Knife");

            // An id shorter than two characters, including the empty string returned when nothing
            // is saved, falls back to the default item. A longer id must parse as an int.
            if (smgId.Length < 2)
            {
                smgId = "001";
            }
            if (pistolId.Length < 2)
            {
                pistolId = "301";
            }
            if (knifeId.Length < 2)
            {
                knifeId = "401";
            }

		Items smg = datashopv3.GetByID(int.Parse(smgId));
		Items pistol = datashopv3.GetByID(int.Parse(pistolId));
		Items knife = datashopv3.GetByID(int.Parse(knifeId));
		scriptPlayer.listWeapon.Add("SMG",smg);
		scriptPlayer.listWeapon.Add("Pistol",pistol);
		scriptPlayer.listWeapon.Add("Knife",knife);
        // Electric and gas are built in place with fixed ids 701 and 702 rather than taken from
        // saved choices.
        scriptPlayer.listWeapon.Add("Electric", new Items(701, "default", "Weapon/pack_01/", "pack01_electricgun_default", "Weapon/Hover/hover_default", "Des", 10, 400, 1900, 5, "weaponanimation", 0.175f, "Electric", "VN", "Electric", 1000, 1, 1));
        scriptPlayer.listWeapon.Add("Gas", new Items(702, "default", "Weapon/pack_01/", "pack01_flamethrower_default", "Weapon/Hover/hover_default", "Des", 10, 400, 1900, 5, "weaponanimation", 0.175f, "Gas", "VN", "Gas", 1000, 1, 1)); 
            
			
		}

        // This slot order is the index order used by indexWeapon, the ammo arrays and the muzzle
        // child transforms.
        Weapon[0] = scriptPlayer.listWeapon["SMG"];
        Weapon[1] = scriptPlayer.listWeapon["Pistol"];
        Weapon[2] = scriptPlayer.listWeapon["Knife"];
        Weapon[3] = scriptPlayer.listWeapon["Electric"];
        Weapon[4] = scriptPlayer.listWeapon["Gas"];
        
        scriptPlayer.currentWeapon = scriptPlayer.listWeapon["SMG"];
        // Buffered, so peers that join later also receive the current weapon sprite.
        if(networkView.isMine)
		networkView.RPC("ChangeTexture", RPCMode.AllBuffered, scriptPlayer.currentWeapon.itempath +scriptPlayer.currentWeapon.itemIcon);
		// Copies ammo for slots 0 to 4. Each magazine starts full at itemBulet.
		for (int i = 0;i < 5; i++)
        {
			totalBulets[i] = Weapon[i].itemTotalBulet;
			currentbulets[i] = Weapon[i].itemBulet;
			mag[i] = Weapon[i].itemBulet; 
		}

		// Makes slot 0, the SMG, the active weapon.
		totalBulet = totalBulets[0];
		currentBulet = currentbulets[0];
		currentMag = mag[0];
	}
    /// <summary>
    /// Refills slot 7 from Weapon[7]. That entry must be set before this call, because LoadWeapon
    /// fills only slots 0 to 4.
    /// </summary>
    public void LoadGasGun()
    {
        totalBulets[7] = Weapon[7].itemTotalBulet;
        currentbulets[7] = Weapon[7].itemBulet;
        mag[7] = Weapon[7].itemBulet;
    }
    /// <summary>
    /// Refills slot 6 the same way and needs Weapon[6] set beforehand.
    /// </summary>
    public void LoadElectricGun()
    {
        totalBulets[6] = Weapon[6].itemTotalBulet;
        currentbulets[6] = Weapon[6].itemBulet;
        mag[6] = Weapon[6].itemBulet;
    }
    void ChangeWeaPon()
	{
		// A switch needs one of Alpha1 to Alpha5 pressed this frame as well as the mapped slot key.
		if (CFInput.GetKeyDown(KeyCode.Alpha1) || CFInput.GetKeyDown(KeyCode.Alpha2) || CFInput.GetKeyDown(KeyCode.Alpha3)
			|| CFInput.GetKeyDown(KeyCode.Alpha4) || CFInput.GetKeyDown(KeyCode.Alpha5))
		{
            // Key names are lowercased because Input.GetKeyDown takes lowercase key names. Each
            // matching branch saves the outgoing slot's counters before loading its own, so if two
            // mapped keys are pressed in one frame, the later branch wins.
            if (Input.GetKeyDown(inputManagers[(int)KeysDefault.ChangeSMG].keyname.ToLower()))
            {
				currentbulets[indexWeapon] = currentBulet;
				totalBulets[indexWeapon] = totalBulet;
				mag[indexWeapon] = currentMag; 
				indexWeapon = 0;
				currentBulet = currentbulets[0];
				totalBulet = totalBulets[0];
                scriptPlayer.currentWeapon = scriptPlayer.listWeapon["SMG"];
				currentMag = mag[0];
			}
            if (Input.GetKeyDown(inputManagers[(int)KeysDefault.ChangePistol].keyname.ToLower()))
            {
				currentbulets[indexWeapon] = currentBulet;
				totalBulets[indexWeapon] = totalBulet;
				mag[indexWeapon] = currentMag; 
				indexWeapon = 1;
				currentBulet = currentbulets[1];

				totalBulet = totalBulets[1];
                scriptPlayer.currentWeapon = scriptPlayer.listWeapon["Pistol"];
				currentMag = mag[1];
			}
            if (Input.GetKeyDown(inputManagers[(int)KeysDefault.ChangeKnife].keyname.ToLower()))
            {
				currentbulets[indexWeapon] = currentBulet;
				totalBulets[indexWeapon] = totalBulet;
				mag[indexWeapon] = currentMag; 
				indexWeapon = 2;
				currentBulet = currentbulets[2];
				totalBulet = totalBulets[2];
                scriptPlayer.currentWeapon = scriptPlayer.listWeapon["Knife"];
			}
            // Electric and gas can be selected only once their isActive flag is set.
            if (Input.GetKeyDown(inputManagers[(int)KeysDefault.ChangeElectric].keyname.ToLower()) && isActiveElectric)
            {
				currentbulets[indexWeapon] = currentBulet;
				totalBulets[indexWeapon] = totalBulet;
				mag[indexWeapon] = currentMag; 
				indexWeapon = 3;
				currentBulet = currentbulets[3];
				totalBulet = totalBulets[3];
                scriptPlayer.currentWeapon = scriptPlayer.listWeapon["Electric"];
				currentMag = mag[3];
			}
            if (Input.GetKeyDown(inputManagers[(int)KeysDefault.ChangeGas].keyname.ToLower()) && isActiveGas)
            {
				currentbulets[indexWeapon] = currentBulet;
				totalBulets[indexWeapon] = totalBulet;
				mag[indexWeapon] = currentMag; 
				indexWeapon = 4;
				currentBulet = currentbulets[4];
				totalBulet = totalBulets[4];
                scriptPlayer.currentWeapon = scriptPlayer.listWeapon["Gas"];
				currentMag = mag[4];
			}
			// Sent whenever a digit key was pressed, even if no slot changed; in that case it
			// resends the current icon.
			networkView.RPC ("ChangeTexture",RPCMode.AllBuffered,scriptPlayer.currentWeapon.itempath+scriptPlayer.currentWeapon.itemIcon);
        }
    }
    /// <summary>
    /// Runs on the owner only. On each frame with the trigger held and ammo left, it sends a Shoot
    /// RPC with a spread value to every peer, and each peer's PlayGun spawns the shot.
    /// </summary>
    void Shooting()
    {
		// The held-fire slots.
		if (indexWeapon == 0 || indexWeapon == 3 || indexWeapon == 4) // SMG, electric, gas
        {
            if (CFInput.GetKey(KeyCode.J) && !isReloadGun)
            {
                if (currentBulet > 0)
                {
                    // All peers receive the same spread value, so each spawns the bullet on the
                    // same path. For example, 0.4 tilts the bullet 0.4 degrees and gives it 0.4 of
                    // vertical velocity.
                    float randomShot = UnityEngine.Random.RandomRange(-1f, 1f);
                    networkView.RPC("Shoot", RPCMode.All, scriptPlayer.isTurnLeft, scriptPlayer.currentWeapon.itemType, randomShot, scriptPlayer.isMech);
                    if (animator.GetBool("isWalk"))
                    {
						// Only the SMG uses fire-pose bools; electric and gas animate through
						// triggers in PlayGun.
						if(indexWeapon == 0){
							networkView.RPC("RPCSetBoolAnimation", RPCMode.All, "isFireGunWalk", true);
							networkView.RPC("RPCSetBoolAnimation", RPCMode.All, "isFireGun", false);
						}
						
                    }
                    else
                    {
						if(indexWeapon == 0){
							networkView.RPC("RPCSetBoolAnimation", RPCMode.All, "isFireGun", true);
							networkView.RPC("RPCSetBoolAnimation", RPCMode.All, "isFireGunWalk", false);	
						}
                    }
                }
                else
                {
                    // With an empty magazine, the particles stop and the click plays once until J
                    // is released.
                    networkView.RPC("StopParticle", RPCMode.All);
                    if (!isOutAmmo)
                    {
                        isOutAmmo = true;
                        audio.clip = outBulletClip;
                        audio.Play();
                    }
                }
            }
            else
            {
                // When the trigger is released or a reload is running, the fire poses and
                // particles are cleared.
                networkView.RPC("StopParticle", RPCMode.All);
                isOutAmmo = false;
                networkView.RPC("RPCSetBoolAnimation", RPCMode.All, "isFireGunWalk", false);
                networkView.RPC("RPCSetBoolAnimation", RPCMode.All, "isFireGun", false);

            }
        }
        else
        {
            // For slots that are not held-fire, the gun fire bools are kept off every frame.
            networkView.RPC("RPCSetBoolAnimation", RPCMode.All, "isFireGunWalk", false);
            networkView.RPC("RPCSetBoolAnimation", RPCMode.All, "isFireGun", false);
        }
        if (indexWeapon == 1) // pistol
        {
            if (CFInput.GetKey(KeyCode.J) && !isReloadGun)
            {
                if (currentBulet > 0)
                {
                    float randomShot = UnityEngine.Random.RandomRange(-1f, 1f);
                    networkView.RPC("Shoot", RPCMode.All, scriptPlayer.isTurnLeft, scriptPlayer.currentWeapon.itemType, randomShot, scriptPlayer.isMech);
                    if (animator.GetBool("isWalk"))
                    {
                        networkView.RPC("FirePistolWalkAnimation", RPCMode.All);
                    }
                    else
                    {
                        networkView.RPC("FirePistolAnimation", RPCMode.All);
                    }
                }
                else
                {
                    // The pistol's click goes through GunFireClipPlay, so it is skipped while a
                    // shot sound is still playing.
                    if (!isOutAmmo)
                    {
                        if (!isPlaying)
                        {
                            StartCoroutine(GunFireClipPlay(outBulletClip, 0.12f));
                        }
                        isOutAmmo = true;
                    }
                }
            }
            else
            {
                isOutAmmo = false;
            }
        }
        if (indexWeapon == 2) // knife
		{
            // The knife has no ammo check; a trigger is sent on every frame J is held.
            if (CFInput.GetKey(KeyCode.J))
            {
                if (animator.GetBool("isWalk"))
                {
                    networkView.RPC("WalkKnifeAnimation", RPCMode.All);
                }
                else
                {
                    networkView.RPC("IdleKnifeAnimation", RPCMode.All);
                }
			}
		}
        // The count drops on the owner at once, while isGrenade is set only when the
        // GrenadeAnimation RPC starts DelayGrenade.
        if (CFInput.GetKey(KeyCode.F) && grenadeCount > 0 && !isGrenade)
        {
            networkView.RPC("GrenadeAnimation", RPCMode.All, scriptPlayer.isTurnLeft, scriptPlayer.isMech);
            grenadeCount--;
        }
        // In the mech, K plays the knife melee animation.
        if (scriptPlayer.isMech && Input.GetKeyDown("k"))
        {
            if (animator.GetBool("isWalk"))
            {
                networkView.RPC("WalkKnifeAnimation", RPCMode.All);
            }
            else
            {
                networkView.RPC("IdleKnifeAnimation", RPCMode.All);
            }
		}
    }
    /// <summary>
    /// Reload is refused in the mech, when the magazine is full, or when no reserve is left. The
    /// rounds move in ReloadGun after its delay. The animation RPC picks rifle or pistol poses, and
    /// the knife slot gets no animation.
    /// </summary>
    void Reload()
    {
        if (!scriptPlayer.isMech && Input.GetKeyDown("r") && currentBulet < currentMag && totalBulet > 0)
        {
            StartCoroutine("ReloadGun");
            AudioSource.PlayClipAtPoint(gunReloadClip, transform.position);
			 if (indexWeapon == 0 || indexWeapon == 3 || indexWeapon == 4)
            {
                if (animator.GetBool("isWalk"))
                {
                    networkView.RPC("WalkReloadAnimation", RPCMode.All);
                }
                else
                {
                    networkView.RPC("IdleReloadAnimation", RPCMode.All);


                }
            }
            if (indexWeapon == 1)
            {
                if (animator.GetBool("isWalk"))
                {
                    networkView.RPC("WalkReloadPistolAnimation", RPCMode.All);
                }
                else
                {
                    networkView.RPC("IdleReloadPistolAnimation", RPCMode.All);
                }
            }
        }
    }
    /// <summary>
    /// Shows the muzzle flash for the given seconds: on foot it is placed at the current slot's
    /// child transform, while in the mech the fixed mech flash is used.
    /// </summary>
    IEnumerator MuzzleFlash(float second)
    {
        if (!scriptPlayer.isMech)
        {
            muzzleFlash.transform.position = transform.GetChild(indexWeapon).position;
            muzzleFlash.SetActive(true);
            yield return new WaitForSeconds(second);
            muzzleFlash.SetActive(false);
        }
        else
        {
            muzzleFlash1.SetActive(true);
            yield return new WaitForSeconds(second);
            muzzleFlash1.SetActive(false);
        }
    }
    
    /// <summary>
    /// Runs on every peer through the Shoot RPC and uses the isLeft and weaponType that Shoot
    /// stored. The final waits set the fire rate: 0.12 s for the SMG, 0.5 s for the pistol and 1.5
    /// s for the sniper. Gas and electric do not wait, so isShoot clears at once.
    /// </summary>
    IEnumerator PlayGun(float ran)
    {
        if (!scriptPlayer.isMech)
        {
            // Each peer that runs this decrements its own copy of the count. The mech branch
            // spends no ammo.
            currentBulet--;
            isShoot = true;
            GameObject instantiatedProjectile;
            if (!isLeft)
            {
                // Facing right, projectiles spawn unrotated with +speed on x; the left branch
                // mirrors them with a 180 degree turn about y and -speed. With speed 30 and ran
                // 0.5, the velocity is (30, 0.5).
                if (weaponType == "SMG" || weaponType == "Heavy")
                {
                    muzzleFlash.transform.position = transform.GetChild(indexWeapon).position;
                    // The SMG flash is switched on here and stays lit until the wait ends, when
                    // the muzzleFlash line after the branches turns it off.
                    muzzleFlash.SetActive(true);
                    Spawner.Spawn(shells, transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                    if (!isPlaying)
                    {
                        StartCoroutine(GunFireClipPlay(gunFireClip, 0.12f));
                    }
                    instantiatedProjectile = Spawner.Spawn(bullet,
                        transform.GetChild(indexWeapon).position, Quaternion.Euler(new Vector3(0, 0, 0)));
                    instantiatedProjectile.transform.Rotate(0, 0, ran);
                    instantiatedProjectile.rigidbody2D.velocity = new Vector2(speed, ran);

                    yield return new WaitForSeconds(0.12f);
                }
                else if (weaponType == "Pistol")
                {
                    StartCoroutine(MuzzleFlash(0.03f));
                    Spawner.Spawn(shells, transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                    if (!isPlaying)
                    {
                        StartCoroutine(GunFireClipPlay(pistolFireClip, 0.1f));
                    }
                    instantiatedProjectile = Spawner.Spawn(pistolBullet,
                        transform.GetChild(indexWeapon).position, Quaternion.Euler(new Vector3(0, 0, 0)));
                    instantiatedProjectile.transform.Rotate(0, 0, ran);

                    instantiatedProjectile.rigidbody2D.velocity = new Vector2(speed, ran);
                    yield return new WaitForSeconds(0.5f);
                }
                else if (weaponType == "Sniper" || weaponType == "Rifle")
                {
                    StartCoroutine(MuzzleFlash(0.03f));
                    if (!isPlaying)
                    {
                        StartCoroutine(GunFireClipPlay(sniperFireClip, 1f));
                    }
                    Spawner.Spawn(shells, transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));

                    instantiatedProjectile = Spawner.Spawn(sniperBullet,
                        transform.GetChild(indexWeapon).position, Quaternion.Euler(new Vector3(0, 0, 0)));
                    instantiatedProjectile.transform.Rotate(0, 0, ran);
                    instantiatedProjectile.rigidbody2D.velocity = new Vector2(speed, ran);
                    yield return new WaitForSeconds(1.5f);
                }
                else if (weaponType == "Gas")
                {
                    // Both particle systems stop first so only the selected one plays. Gas aims by
                    // its y angle, 90 here and -90 when facing left.
                    electricParticle.Stop();
                    GasParticle.Stop();
                    GasParticle.transform.localEulerAngles = new Vector3(0, 90, 0);
                    animator.SetTrigger("GasFire");
                    GasParticle.Play();
                }
                else if (weaponType == "Electric")
                {
                    if (!isPlaying)
                    {
                        StartCoroutine(GunFireClipPlay(electricFireClip, 0.5f));
                    }
                    GasParticle.Stop();
                    electricParticle.Stop();
                    // Electric aims by its z angle, 0 here and 180 when facing left.
                    electricParticle.transform.localEulerAngles = new Vector3(0, 0, 0);
                    animator.SetTrigger("ElectricFire");
                    electricParticle.Play();
                }
            }
            else
            {
                if (weaponType == "SMG" || weaponType == "Heavy")
                {
                    muzzleFlash.transform.position = transform.GetChild(indexWeapon).position;
                    muzzleFlash.SetActive(true);
                    Spawner.Spawn(shells, transform.position, Quaternion.Euler(new Vector3(0, 180, 0)));
                    if (!isPlaying)
                    {
                        StartCoroutine(GunFireClipPlay(gunFireClip, 0.12f));
                    }
                    instantiatedProjectile = Spawner.Spawn(bullet,
                        transform.GetChild(indexWeapon).position, Quaternion.Euler(new Vector3(0, 180, 0)));
                    instantiatedProjectile.transform.Rotate(0, 0, ran);
                    instantiatedProjectile.rigidbody2D.velocity = new Vector2(-speed, ran);

                    yield return new WaitForSeconds(0.12f);
                }
                else if (weaponType == "Pistol")
                {
                    StartCoroutine(MuzzleFlash(0.03f));
                    Spawner.Spawn(shells, transform.position, Quaternion.Euler(new Vector3(0, 180, 0)));
                    if (!isPlaying)
                    {
                        StartCoroutine(GunFireClipPlay(pistolFireClip, 0.1f));
                    }
                    Debug.Log(pistolBullet.name);
                    instantiatedProjectile = Spawner.Spawn(pistolBullet,
                        transform.GetChild(indexWeapon).position, Quaternion.Euler(new Vector3(0, 180, 0)));
                    instantiatedProjectile.transform.Rotate(0, 0, ran);

                    instantiatedProjectile.rigidbody2D.velocity = new Vector2(-speed, ran);
                    yield return new WaitForSeconds(0.5f);
                }
                else if (weaponType == "Sniper" || weaponType == "Rifle")
                {
                    StartCoroutine(MuzzleFlash(0.03f));
                    if (!isPlaying)
                    {
                        StartCoroutine(GunFireClipPlay(sniperFireClip, 1f));
                    }
                    Spawner.Spawn(shells, transform.position, Quaternion.Euler(new Vector3(0, 180, 0)));

                    instantiatedProjectile = Spawner.Spawn(sniperBullet,
                        transform.GetChild(indexWeapon).position, Quaternion.Euler(new Vector3(0, 180, 0)));
                    instantiatedProjectile.transform.Rotate(0, 0, ran);

                    instantiatedProjectile.rigidbody2D.velocity = new Vector2(-speed, ran);
                    yield return new WaitForSeconds(1.5f);
                }
                else if (weaponType == "Gas")
                {
                    GasParticle.Stop();
                    electricParticle.Stop();
                    GasParticle.transform.localEulerAngles = new Vector3(0, -90, 0);
                    animator.SetTrigger("GasFire");
                    GasParticle.Play();
                }
                else if (weaponType == "Electric")
                {
                    GasParticle.Stop();
                    electricParticle.Stop();
                    if (!isPlaying)
                    {
                        StartCoroutine(GunFireClipPlay(electricFireClip, 0.5f));
                    }
                    electricParticle.transform.localEulerAngles = new Vector3(0, 0, 180);
                    animator.SetTrigger("ElectricFire");
                    electricParticle.Play();
                }

            }
            // Cleared after the wait, which lets Update call Shooting again.
            isShoot = false;
            muzzleFlash.SetActive(false);
        }
        else
        {//mech
            // The mech fires two bullets per shot, from the front and back barrels with the same
            // spread, and ignores weaponType.
            isShoot = true;
            StartCoroutine(MuzzleFlash(0.1f));

            GameObject instantiatedProjectile;
            if (!isLeft)
            {
                Spawner.Spawn(shells, shellGunFront.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                if (!isPlaying)
                {
                    StartCoroutine(GunFireClipPlay(gunFireClip, 0.12f));
                }
                instantiatedProjectile = Spawner.Spawn(bullet,
                    bulletGunFront.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                instantiatedProjectile.transform.Rotate(0, 0, ran);
                instantiatedProjectile.rigidbody2D.velocity = new Vector2(speed, ran);
                // This second sound call usually finds isPlaying already set by the first call and
                // is skipped.
                if (!isPlaying)
                {
                    StartCoroutine(GunFireClipPlay(gunFireClip, 0.12f));
                }
                instantiatedProjectile = Spawner.Spawn(bullet,
                    bulletGunBack.position, Quaternion.Euler(new Vector3(0, 0, 0)));
                instantiatedProjectile.transform.Rotate(0, 0, ran);
                instantiatedProjectile.rigidbody2D.velocity = new Vector2(speed, ran);
                yield return new WaitForSeconds(0.12f);

            }
            else
            {
                Spawner.Spawn(shells, shellGunFront.position, Quaternion.Euler(new Vector3(0, 180, 0)));
                if (!isPlaying)
                {
                    StartCoroutine(GunFireClipPlay(gunFireClip, 0.12f));
                }
                instantiatedProjectile = Spawner.Spawn(bullet,
                    bulletGunFront.position, Quaternion.Euler(new Vector3(0, 180, 0)));
                instantiatedProjectile.transform.Rotate(0, 0, ran);
                instantiatedProjectile.rigidbody2D.velocity = new Vector2(-speed, ran);
                if (!isPlaying)
                {
                    StartCoroutine(GunFireClipPlay(gunFireClip, 0.12f));
                }
                instantiatedProjectile = Spawner.Spawn(bullet,
                    bulletGunBack.position, Quaternion.Euler(new Vector3(0, 180, 0)));
                instantiatedProjectile.transform.Rotate(0, 0, ran);
                instantiatedProjectile.rigidbody2D.velocity = new Vector2(-speed, ran);
                yield return new WaitForSeconds(0.12f);
            }
            isShoot = false;
            muzzleFlash1.SetActive(false);
        }
    }
    /// <summary>
    /// Holds the AudioSource for the given seconds and then stops the clip. isPlaying keeps other
    /// shot sounds from starting in the meantime.
    /// </summary>
    IEnumerator GunFireClipPlay(AudioClip clip, float second)
    {
        isPlaying = true;
        audio.clip = clip;
        audio.Play();
        yield return new WaitForSeconds(second);
        audio.Stop();
        isPlaying = false;
    }
    [RPC]
    void RPCSetTriggerAnimation(string ani)
    {
        animator.SetTrigger(ani);
    }
    [RPC]
    void RPCSetBoolAnimation(string ani, bool sta)
    {
        animator.SetBool(ani, sta);
    }
    [RPC]
    void StopParticle()
    {
        GasParticle.Stop();
        electricParticle.Stop();
    }
    /// <summary>
    /// Copies the sender's mech state before DelayGrenade reads it to choose between a grenade and
    /// a rocket.
    /// </summary>
    [RPC]
    void GrenadeAnimation(bool left,bool isMech)
    {
        scriptPlayer.isMech = isMech;
        animator.SetTrigger("Grenade");
        StartCoroutine("DelayGrenade", left);

    }
    /// <summary>
    /// isGrenade stays set for 1.1 s on foot or 3 s in the mech, which is how long the next throw
    /// is blocked. On foot the grenade spawns after 0.1 s; in the mech the rocket appears after 1 s
    /// at transformRocketMech.
    /// </summary>
    IEnumerator DelayGrenade(bool direction)
    {
        isGrenade = true;
        yield return new WaitForSeconds(0.1f);
        if (!scriptPlayer.isMech)
        {
            if (!direction)
            {
                Spawner.Spawn(grenade, transform.position, Quaternion.identity);
            }
            else
            {
                // Facing left, the projectile is turned 180 degrees about y.
                Spawner.Spawn(grenade, transform.position, Quaternion.Euler(0, 180, 0));
            }
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForSeconds(0.9f);
		            if (!direction)
            {
                Instantiate(rocketMech, transformRocketMech.transform.position,Quaternion.identity);
            }
            else
            {
                Instantiate(rocketMech, transformRocketMech.transform.position, Quaternion.Euler(0, 180, 0));
            }
			yield return new WaitForSeconds(2f);
	    }
	    isGrenade = false;
    }
    [RPC]
    void FirePistolWalkAnimation()
    {
        animator.SetTrigger("FirePistolWalk");
    }
    [RPC]
    void FirePistolAnimation()
    {
        animator.SetTrigger("FirePistol");
    }
    [RPC]
    void WalkKnifeAnimation()
    {
        animator.SetTrigger("WallkKnife");
    }
    [RPC]
    void IdleKnifeAnimation()
    {
        animator.SetTrigger("Knife");
    }
    [RPC]
    void WalkReloadAnimation()
    {
        animator.SetTrigger("ReloadGunWalk");
    }
    [RPC]
    void IdleReloadAnimation()
    {
        animator.SetTrigger("ReloadGun");
    }
    [RPC]
    void WalkReloadPistolAnimation()
    {
        animator.SetTrigger("ReloadPistolWalk");
    }
    [RPC]
    void IdleReloadPistolAnimation()
    {
        animator.SetTrigger("ReloadPistol");
    }
    /// <summary>
    /// Loads a sprite by its Resources path, itempath plus itemIcon, and shows it on this object's
    /// SpriteRenderer.
    /// </summary>
    [RPC]
    void ChangeTexture(string weaponIcon)
    {
        myTexture = (Sprite)Resources.Load(weaponIcon, typeof(Sprite));
        transform.GetComponent<SpriteRenderer>().sprite = myTexture;
    }
    [RPC]
    void Shoot(bool direction, string itemType, float random,bool isMech)
    {
        // These fields are stored before PlayGun starts because PlayGun reads them as fields. A
        // later Shoot overwrites them for any PlayGun still running.
        scriptPlayer.isMech = isMech;
        isLeft = direction;
        weaponType = itemType;
        StartCoroutine("PlayGun", random);

    }
    /// <summary>
    /// After 1.5 s, moves reserve rounds into the magazine. With a 30-round magazine, 10 loaded and
    /// 50 in reserve, the reserve becomes 50-30+10=30 and the loaded count 10+50=60, clamped to 30.
    /// With only 5 in reserve, 15 are loaded and the reserve of -15 is clamped to 0.
    /// </summary>
    IEnumerator ReloadGun()
    {
        isReloadGun = true;
        yield return new WaitForSeconds(1.5f);
        if (totalBulet > 0)
        {
            int temp = totalBulet;
            totalBulet = totalBulet - currentMag + currentBulet;
            currentBulet = currentBulet + temp;
            if (currentBulet >= currentMag)
            {
                currentBulet = currentMag;
            }
            if (totalBulet < 0)
            {
                totalBulet = 0;
            }
        }
        isReloadGun = false;
    }
    
    #region  Mech
    /// <summary>
    /// Update sends this every frame; isChange makes the assignment happen only on the first call
    /// after a switch.
    /// </summary>
    [RPC]
    void Mech()
    {
        if (!isChange)
        {
            animator = animatorMech;
            isChange = true;
        }
    }
    [RPC]
    void Player()
    {
        if (isChange)
        {
            animator = animatorPlayer;
            isChange = false;
        }
    }
    #endregion
    
}
