/*
 * Drives a networked character through Unity's legacy NetworkView. On the owning machine, Start
 * reads the stored level and sends its title tier to other machines. Update draws the health bar,
 * reads J and WASD input, moves and turns ObjectMove, and sends animation RPCs to every copy.
 * Health travels to other copies through OnSerializeNetworkView. Damage flows through TakeDamage
 * into a single PlayerDie RPC. That RPC hands the camera to a surviving Player or, if none remain,
 * shows the game-over screen everywhere.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MonsterControl : MonoBehaviour
{

    public AudioClip skillClip;
    public SpriteRenderer otherPlayer; //title
    public float currentHealth;
    public int totalBulletCount;
    public int currentBulletCount;
    public GameObject ObjectMove;
    public Animator animator;
    public bool isDie;
    public static Player1 Instantce;
    bool isAudioPlaying;
    public AudioClip[] WalkClips;
    public bool isTurnLeft;
    SpriteRenderer healthBar;
    private Vector3 healthScale;
    private float x;
    public GameObject uiGameOver;
    public int startHealth = 100;
    public int damage = 50;
    public float attackSpeed = 0.5f;
    public int startBullet = 300;
    public int bulletOfThisGun = 32;
    public float speed = 1;
    public bool isActive = true;
    /// <summary>
    /// Title tier derived from the stored level; it defaults to 1.
    /// </summary>
    float icon_level = 1;
    [HideInInspector]
    public NetworkConnection networkconnection;
    AudioSource audio;
    void Awake()
    {
        // Makes this component the one the NetworkView synchronizes, so OnSerializeNetworkView
        // carries currentHealth.
        networkView.observed = this;
    }

    void Start()
    {
        uiGameOver = GameObject.Find("uiGameOver");
        currentHealth = startHealth;
        healthBar = GameObject.Find("HealthBar").GetComponent<SpriteRenderer>();
        networkconnection = GameObject.Find("Network").GetComponent<NetworkConnection>();
        healthScale.x = 0.88f;
        if (networkView.isMine)
        {
            StaticClass.TotalExOfPlayer = 0;
            int lv;

            if (StStorageLocal.get("Level").Length > 0)
            {
                lv = int.Parse(StStorageLocal.get("Level").ToString());
            }
            else
            {
                lv = 1;
            }
            // Groups levels in tens: 1–10 give 1, 11–20 give 2, and 25 gives 3. A missing value
            // counts as level 1.
            icon_level = Mathf.Ceil(lv / 10f);
            // OthersBuffered delivers the tier to the other machines, including ones that join
            // later. The owner itself does not run SetTitle.
            networkView.RPC("SetTitle", RPCMode.OthersBuffered, icon_level);
        }

        // This scaling runs after currentHealth was first set, so currentHealth is assigned again
        // below. With the default 100, Easy gives 200 and Hard gives 50.
        if (StaticClass.difficulty == "Easy")
        {
            startHealth = startHealth * 2;
        }
        else if (StaticClass.difficulty == "Hard")
        {
            startHealth = startHealth / 2;
        }

        isTurnLeft = false;
        currentHealth = startHealth;
        audio = GetComponent<AudioSource>();
    }

    [RPC]
    void SetTitle(float sttIcon)
    {
        otherPlayer.sprite = Resources.Load<Sprite>("Images/IconLevel/icon_lvl_" + sttIcon);
        // Turns this component off on each copy that receives the title.
        enabled = false;
    }
    // Chuyển đổi dữ liệu của máu hiện tại trên mạng để cho máy  khác  thấy
    void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
    {
        // One local serves both directions. When sending, it is loaded from currentHealth; when
        // receiving, the value from the owner is copied back into currentHealth.
        float _currentHealth = currentHealth;
        if (stream.isWriting)
        {
            stream.Serialize(ref _currentHealth);
        }
        else
        {
            stream.Serialize(ref _currentHealth);
            currentHealth = _currentHealth;
        }
    }

    /// <summary>
    /// A negative amount heals, which the regeneration coroutine relies on. isDie lets the death
    /// RPC go out at most once per instance, even as health keeps falling. RPCMode.All also runs
    /// PlayerDie on this machine.
    /// </summary>
    public void TakeDamage(int takeDamage)
    {
        currentHealth -= takeDamage;
        if (currentHealth <= 0 && !isDie)
        {
            networkView.RPC("PlayerDie", RPCMode.All);
            isDie = true;
        }
    }

    [RPC]
    void PlayerDie()
    {
        gameObject.transform.GetChild(0).tag = "Untagged"; //reset because tagName is "Player"
        GameObject[] players;
        // The search runs after the untag, so this character is excluded. On the owner, any
        // remaining Player takes over the camera and the waiting screen appears after 5 s.
        // Otherwise every machine is told to show game over.
        players = GameObject.FindGameObjectsWithTag("Player");

        if (networkView.isMine)
        {
            if (players.Length > 0)
            {
                Invoke("DisplayWaiting", 5f);
                CameraFollowPlayer.Instance.players = players[0];
            }
            else
            {
                networkView.RPC("DisplayerUiGameOver", RPCMode.All);
            }
        }

        // Clears the firing flags before the Die trigger, so the death animation is not held by a
        // firing state.
        if (animator != null)
        {
            animator.SetBool("isFireGunWalk", false);
            animator.SetBool("isFireGun", false);
            animator.SetTrigger("Die");
        }

        //Stop animation , remove rpc with playerDie
        Network.RemoveRPCs(networkView.viewID);
    }

    // pass to Client Local
    [RPC]
    void DisplayerUiGameOver()
    {
        // The same 5 s delay is used for the waiting screen when other players remain.
        Invoke("Show", 5f);
    }

    /// <summary>
    /// Shows the panel and children 0–2 and hides child 4. DisplayWaiting does the opposite. Both
    /// screens share one panel and are switched by scale, not by activation.
    /// </summary>
    void Show()
    {
        uiGameOver.transform.localScale = new Vector3(1, 1, 1);
        uiGameOver.transform.GetChild(4).localScale = new Vector3(0, 0, 0);
        uiGameOver.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
        uiGameOver.transform.GetChild(1).localScale = new Vector3(1, 1, 1);
        uiGameOver.transform.GetChild(2).localScale = new Vector3(1, 1, 1);
    }

    void DisplayWaiting()
    {
        uiGameOver.transform.localScale = new Vector3(1, 1, 1);
        uiGameOver.transform.GetChild(4).localScale = new Vector3(1, 1, 1);
        uiGameOver.transform.GetChild(0).localScale = new Vector3(0, 0, 0);
        uiGameOver.transform.GetChild(1).localScale = new Vector3(0, 0, 0);
        uiGameOver.transform.GetChild(2).localScale = new Vector3(0, 0, 0);
    }

    void Update()
    {
        // Only the owner reads input and updates the health bar. Other copies get health by
        // serialization and animation state by the RPCs.
        if (!networkView.isMine)
            return;
        UpdateHealthBar();
        if (isDie == false && isActive == true)
        {
            // Idle is sent every frame when no key is held or no movement key is down. Walk is
            // sent every frame while a movement key is held.
            if (Input.anyKey)
            {
                if (CFInput.GetKeyDown(KeyCode.J))
                {
                    // The skill clip starts only while the source is silent. The attack RPC is
                    // still sent on every J press.
                    if (!audio.isPlaying)
                    {
                        audio.clip = skillClip;
                        audio.Play();
                        AudioSource.PlayClipAtPoint(skillClip, ObjectMove.transform.position, 0.3f);
                    }
                    networkView.RPC("AttackAnimation", RPCMode.All);
                }
                if (CFInput.GetKey(KeyCode.A) || CFInput.GetKey(KeyCode.D) || CFInput.GetKey(KeyCode.S) || CFInput.GetKey(KeyCode.W))
                {
                    networkView.RPC("WalkAnimation", RPCMode.All);
                    // WalkClipPlay blocks new footsteps for 0.3 s, so at most one random walk clip
                    // plays per 0.3 s.
                    if (isAudioPlaying == false)
                        StartCoroutine("WalkClipPlay");

                    // When both keys of a pair are held, A beats D and W beats S. The x scale
                    // flips only when the direction changes, and isTurnLeft records which way it
                    // faces.
                    if (CFInput.GetKey(KeyCode.A))
                    {
                        if (isTurnLeft == false)
                        {
                            Vector3 scale = ObjectMove.transform.localScale;
                            scale.x *= -1;
                            ObjectMove.transform.localScale = scale;
                            isTurnLeft = true;
                        }
                        ObjectMove.transform.Translate(-Vector3.right * speed * Time.deltaTime);
                    }
                    else if (CFInput.GetKey(KeyCode.D))
                    {
                        if (isTurnLeft == true)
                        {
                            Vector3 scale = ObjectMove.transform.localScale;
                            scale.x *= -1;
                            ObjectMove.transform.localScale = scale;
                            isTurnLeft = false;
                        }
                        ObjectMove.transform.Translate(Vector3.right * speed * Time.deltaTime);
                    }
                    if (CFInput.GetKey(KeyCode.W))
                    {
                        ObjectMove.transform.Translate(Vector3.up * speed * Time.deltaTime);
                    }
                    else if (CFInput.GetKey(KeyCode.S))
                    {
                        ObjectMove.transform.Translate(-Vector3.up * speed * Time.deltaTime);
                    }
                }
                else
                {
                    networkView.RPC("IdleAnimation", RPCMode.All);
                }
            }
            else
            {
                networkView.RPC("IdleAnimation", RPCMode.All);
            }
        }
    }

    IEnumerator WalkClipPlay()
    {
        isAudioPlaying = true;
        int i = Random.Range(0, WalkClips.Length);
        AudioSource.PlayClipAtPoint(WalkClips[i], ObjectMove.transform.position);
        yield return new WaitForSeconds(0.3f);
        isAudioPlaying = false;
    }

    IEnumerator ReloadGun()
    {
        yield return new WaitForSeconds(1.5f);
        if (totalBulletCount < bulletOfThisGun)
        {
            currentBulletCount = bulletOfThisGun;
            totalBulletCount -= totalBulletCount;
            Debug.Log(bulletOfThisGun - currentBulletCount);
        }
        else
        {
            // Takes from the reserve only what the magazine lacks. For example, a 32-round gun
            // with 10 left and 300 in reserve takes 22, leaving 278.
            totalBulletCount -= (bulletOfThisGun - currentBulletCount);
            currentBulletCount = bulletOfThisGun;
        }
    }

    [RPC]
    void AttackAnimation()
    {
        animator.SetTrigger("isAttack");
    }

    [RPC]
    void WalkAnimation()
    {
        animator.SetBool("isWalk", true);
    }

    [RPC]
    void IdleAnimation()
    {
        animator.SetBool("isWalk", false);
    }


    public void UpdateHealthBar()
    {
        // The colour fades from green at full health to red at zero; at 50 of 100 the lerp factor
        // is 0.5. The bar width is 0.88 times the health fraction, clamped to 0–0.88, so overheal
        // or negative health stays within that range.
        healthBar.material.color = Color.Lerp(Color.green, Color.red, 1 - currentHealth / startHealth);
        x = healthScale.x * (this.currentHealth * (1f / this.startHealth));
        if (x < 0)
            x = 0;
        if (x > 0.88f)
            x = 0.88f;
        healthBar.transform.localScale = new Vector3(x, 0.88f, 1);
    }
}
