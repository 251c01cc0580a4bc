/*
 * Drives one networked player through the legacy NetworkView. On the owning peer, Update reads
 * WASD through CFInput, moves and flips ObjectMove, plays footstep clips and sends walk or idle
 * animation RPCs to every peer. Health is scaled by difficulty at start, synced to other peers
 * through OnSerializeNetworkView and drawn as a coloured bar. When TakeDamage brings health to
 * zero, it sends PlayerDie to all peers; this plays the death animation and clears buffered RPCs,
 * and three seconds later it destroys the player and, on the owner, opens the save-me screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Player1 : MonoBehaviour {


	/// <summary>
	/// This is the base value that Start scales by difficulty: Easy turns 100 into 300, and Hard
	/// turns it into 50 by integer division.
	/// </summary>
	public int startHealth = 100;
	public float attackSpeed = 0.5f;
	public float speed = 1f;
	public bool isActive =  true;
    private bool isIdle;
    public AudioClip knifeClip;
	//player UI
	public SpriteRenderer otherPlayer;

	public float currentHealth;
	public GameObject ObjectMove;
	public Animator animator;
	public bool isDie;
	/// <summary>
	/// Set only on the owning peer.
	/// </summary>
	public static Player1 Instantce;
	private bool isAudioPlaying;
	public AudioClip[] WalkClips;

	public Items currentWeapon;
	public Dictionary<string,Items> listWeapon = new Dictionary<string, Items>();
	
	/// <summary>
	/// True while ObjectMove's x scale is mirrored. The flip is applied only when the direction
	/// changes, so holding A does not flip it every frame.
	/// </summary>
	public bool isTurnLeft;//tat trai

	private SpriteRenderer healthBar;              
    Vector3 healthScale;                 
    private float x;	
	[HideInInspector]
	public NetworkConnection networkconnection;
	public GameObject uiGameOver;
	GameObject UI_SaveMe;
	GameObject joy_stick;
	void Awake()
	{
		// Makes this component the observed one, so its OnSerializeNetworkView carries the synced
		// health.
		networkView.observed = this;
	}
	float icon_level=1;
	void Start () {
		joy_stick  = GameObject.FindWithTag("joy_stick");
		UI_SaveMe = GameObject.Find ("UI_SaveMe");

		uiGameOver= GameObject.Find ("uiGameOver");
		if (StaticClass.difficulty == "Easy")
		{
			startHealth = startHealth * 3;
		}else if (StaticClass.difficulty == "Hard")
		{
			startHealth = startHealth/2;
		}
		currentHealth = startHealth;
		// Everything below runs only on the owning peer, including finding the health bar that
		// Update later draws.
		if(networkView.isMine)
		{
				
			StaticClass.TotalExOfPlayer = 0;
			networkconnection = GameObject.Find ("Network").GetComponent<NetworkConnection>();
			int level ;
			// If no level is stored, level 1 is used.
			if(StStorageLocal.get ("Level").Length>0)
			{
				level=int.Parse(StStorageLocal.get ("Level").ToString());
			}else{level=1;}
			// Levels 1 to 10 give icon 1 and levels 11 to 20 give icon 2; for example, level 25
			// gives icon 3.
			icon_level = Mathf.Ceil(level/10f);
			// Sent buffered, so peers that join later still receive the title icon.
			networkView.RPC ("SetTitle",RPCMode.OthersBuffered,icon_level);

			isTurnLeft = false;
			Instantce = this;
			healthBar = GameObject.Find ("HealthBar").GetComponent<SpriteRenderer>();
			// This is the full bar width, which UpdateHealthBar scales down.
			healthScale.x = 0.88f;
		}	
	}
	[RPC]
	void SetTitle(float sttIcon)
	{
		// For icon 2, this loads Images/IconLevel/icon_lvl_20.
		otherPlayer.sprite = Resources.Load<Sprite>("Images/IconLevel/icon_lvl_"+sttIcon+"0");
	}
	public void PlaySound(int i)
	{

		AudioSource.PlayClipAtPoint (knifeClip, ObjectMove.transform.position);
	}
	//player UI code
	void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		// The sender writes its current health, and receivers read the same field and overwrite
		// their own copy, so other peers show the owner's value.
		float healthSize = currentHealth;
		
		if (stream.isWriting)
		{
			stream.Serialize(ref healthSize);
		}else
		{
			stream.Serialize(ref healthSize);
			currentHealth = healthSize;
		}
	}
	
	public void TakeDamage(int takeDamage)
	{
		currentHealth-=takeDamage;
		if(currentHealth <= 0 && !isDie)
		{
			// Health drops below zero freely; the RPC is sent once, on the hit that kills.
			networkView.RPC("PlayerDie",RPCMode.All);
			isDie = true;
		}
	}
	void Update ()
	{
		// Copies on other peers change only through RPCs and serialized health.
		if(networkView.isMine == false)
		{
			return;
		}
		UpdateHealthBar();
		if(isDie == false && isActive)
		{
			// With no key down, IdleAnimation is sent once, and isIdle stays set until a key is
			// pressed.
			if(Input.anyKey)
			{
				if (CFInput.GetKey(KeyCode.A) 
				    || CFInput.GetKey(KeyCode.D) 
				    || CFInput.GetKey(KeyCode.S) 
				    || CFInput.GetKey(KeyCode.W))
				{
					if(Static_tip_start.is_tip_stick == 1 && Static_tip_start.step ==1){
						Static_tip_start.is_tip_stick =2;
					}
					// Sent to all peers on every frame that a movement key is held.
					networkView.RPC ("WalkAnimation",RPCMode.All);
					if(!isAudioPlaying)
					{
					
						StartCoroutine("WalkClipPlay");
					}
					// A wins over D and W wins over S, while one horizontal and one vertical key
					// together give diagonal movement.
					if(CFInput.GetKey(KeyCode.A))
					{
						if(isTurnLeft == false)
						{
							Vector3 scale = ObjectMove.transform.localScale;
							scale.x *= -1;
							ObjectMove.transform.localScale = scale;
							isTurnLeft = true;													
						}
						ObjectMove.transform.Translate( -Vector3.right* speed * Time.deltaTime);
					}else if(CFInput.GetKey(KeyCode.D))
					{
						if(isTurnLeft)
						{
							Vector3 scale = ObjectMove.transform.localScale;
							scale.x *= -1;
							ObjectMove.transform.localScale = scale;
							isTurnLeft = false;	
						}
						ObjectMove.transform.Translate(Vector3.right* speed * Time.deltaTime);
					}
					
					if(CFInput.GetKey(KeyCode.W))
					{
						ObjectMove.transform.Translate(Vector3.up * speed * Time.deltaTime);
					}else if(CFInput.GetKey(KeyCode.S))
					{
						ObjectMove.transform.Translate(-Vector3.up * speed * Time.deltaTime);
					}
				}else
				{
					if(!isIdle)
					{
						networkView.RPC ("IdleAnimation",RPCMode.All);
					}
				}
				isIdle = false;
			}else
			{
				
				if(!isIdle)
				{
					networkView.RPC ("IdleAnimation",RPCMode.All);
					isIdle = true;
				}
			}
		}
		
	}
	
	IEnumerator WalkClipPlay()
	{
		isAudioPlaying = true;
		// The integer Range excludes its upper bound, so any index of WalkClips can be picked.
		int RandWalk = Random.Range(0,WalkClips.Length);
		AudioSource.PlayClipAtPoint(WalkClips[RandWalk],ObjectMove.transform.position );
		// isAudioPlaying blocks new footsteps for 0.3 seconds, which spaces out the clips.
		yield return new WaitForSeconds(0.3f);
		isAudioPlaying = false;
	}
	[RPC]
	
	void WalkAnimation()
	{
		if(animator != null)
		{
			animator.SetBool("isWalk",true);
		}
		
	}
	[RPC]

	
	void IdleAnimation()
	{
		if(animator != null)
		{
			animator.SetBool("isWalk",false);
		}
	}
	[RPC]

	void PlayerDie()
	{
		if(animator != null)
		{
			animator.SetBool("isFireGunWalk",false);
			animator.SetBool("isFireGun",false);
			animator.SetTrigger("Die");
		}
			// Drops this view's buffered RPCs, such as SetTitle, so that peers joining later do
			// not replay them.
			Network.RemoveRPCs(networkView.viewID);
			DisplayerUISaveMe ();
	}
	[RPC]
	void DisplayerUiGameOver()
	{
		// Show runs four seconds after this RPC arrives.
		Invoke("Show",4);

	}
	void Show()
	{
		// Show and DisplayWaiting set the same children in opposite ways: Show reveals children 0
		// to 2 and hides child 4.
		uiGameOver.transform.localScale=new Vector3(1,1,1);
		uiGameOver.transform.GetChild(4).localScale=new Vector3(0,0,0);
		uiGameOver.transform.GetChild(0).localScale=new Vector3(1,1,1);
		uiGameOver.transform.GetChild(1).localScale=new Vector3(1,1,1);
		uiGameOver.transform.GetChild(2).localScale=new Vector3(1,1,1);
	}
	void DisplayWaiting()
	{
		uiGameOver.transform.localScale=new Vector3(1,1,1);
		uiGameOver.transform.GetChild(4).localScale=new Vector3(1,1,1);
		uiGameOver.transform.GetChild(0).localScale=new Vector3(0,0,0);
		uiGameOver.transform.GetChild(1).localScale=new Vector3(0,0,0);
		uiGameOver.transform.GetChild(2).localScale=new Vector3(0,0,0);
	}
	void DisplayerUISaveMe()
	{
		// Adds three save-me counts on each death of this peer's own player.
		if(networkView.isMine)
			StaticVariable.number_save_me +=3;
		Invoke ("ShowUISaveMe",3);
	}
	void ShowUISaveMe()
	{
		// The player object is destroyed once the save-me screen opens, so later calls on it do
		// not run. Only the dying player's own peer opens its screen.
		Destroy(gameObject);
		if(!networkView.isMine)
			return;
		joy_stick.SetActive(false);
		StaticVariable.is_save_me= true;
		UI_SaveMe.transform.localScale= new Vector3(1,1,1);
	}
	void HideUISaveMe()
	{
		UI_SaveMe.transform.localScale= new Vector3(0,0,0);
	}
	 
    /// <summary>
    /// With startHealth 100 and currentHealth 25, the colour factor is 0.75, mostly red, and the
    /// width is 0.88 × 0.25 = 0.22.
    /// </summary>
    public void UpdateHealthBar()
    {
        // Set the health bar color
        healthBar.material.color = Color.Lerp(Color.green, Color.red, 1 - currentHealth * (1 / (float)startHealth));
        
        // Set the scale based on the current health point.
        x = healthScale.x * currentHealth * (1 / (float)startHealth);
		// Negative health would give a negative width, and health above startHealth a wider bar,
		// so the width is clamped to between 0 and 0.88.
		if(x<0.0f)
		{x=0;}
		if(x>0.88f)
		{x=0.88f;}
        healthBar.transform.localScale = new Vector3(x, 0.88f, 1);
    }
}
