using UnityEngine;

/// <summary>
/// Only carries a public enemyCount. Its methods have no body.
/// </summary>
public class IncreaseEnergy : MonoBehaviour
{

    public int enemyCount;

	// Use this for initialization
	void Start ()
    {
	}

    void Increase()
    {
        
    }
	// Update is called once per frame
	void Update ()
    {


    }
}
