using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Collects energy and spends it on pairs of allied creatures when R is pressed or GetMonster is
/// called.
/// </summary>
public class GetFriendly : MonoBehaviour
{

    public static GetFriendly Instance;
    public Slider sldEnergy;
    public float energy;
    public float maxEnergy;
    public GameObject[] monsterType;
    public GameObject showPressButton;
    bool isShow;

    // Use this for initialization
    void Start ()
    {
        Instance = this;
        sldEnergy.maxValue = maxEnergy;
    }

    // Update is called once per frame
    void Update ()
    {
        // The prompt is shown once per crossing of 15 energy. GetMonster hides it again.
        if (energy >= 15 && isShow==false)
        {
            showPressButton.SetActive(true);
            isShow = true;
        }

        // The slider stops updating once energy reaches maxEnergy.
        if (energy < maxEnergy)
            sldEnergy.value = energy;

        if (CFInput.GetKeyDown(KeyCode.R))
        {
            GetMonster();
        }
    }

    public void IncreaseEnergy(int amount)
    {
        // Only checked before adding, so energy can pass the max: 95 + 10 with max 100 gives 105.
        if (energy < maxEnergy)
        {
            energy += amount;
        }
    }

    public void GetMonster()
    {
        showPressButton.SetActive(false);
        isShow = false;
        // Tiers: 15–24 spends 15, 25–39 spends 25, and 40 or more spends 40. Each tier spawns two
        // creatures of its type.
        if (energy >= 15 && energy < 25)
        {            
            SpawnMonster(monsterType[0]);
            SpawnMonster(monsterType[0]);
            energy -= 15;
        }
       else if (energy >= 25 && energy < 40)
        {
            SpawnMonster(monsterType[1]);
            SpawnMonster(monsterType[1]);
            energy -= 25;
        }
        else if (energy >= 40)
        {
            SpawnMonster(monsterType[2]);
            SpawnMonster(monsterType[2]);
            energy -= 40;
        }     
    }

    public void SpawnMonster(GameObject monster)
    {
        Vector3 pos = new Vector3(transform.position.x, transform.position.y, 0);
        Network.Instantiate(monster, pos, Quaternion.identity, 0);
    }
}
