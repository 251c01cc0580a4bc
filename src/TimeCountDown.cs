/*
 * Counts down from maxTime once per second and adds a point every half second, showing both in
 * text fields. Update loads EndMission once the count reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCountDown : MonoBehaviour
{
	public static TimeCountDown Instance;
	public int gold = 10;
	public Text txtGold;	
	public float maxTime;
	private float currentTime;
	public Text txtTimeCountDown;

	// use for initialization

	void Start()
	{
        Instance = this;
		currentTime = maxTime;
        InvokeRepeating("IncreaseGold", 0, 0.5f);
		InvokeRepeating ("CountDown", 0, 1f);
	}
	
	void CountDown ()
	{
		// With maxTime 60, the first call at start shows 59, so zero is reached after 59 seconds.
		currentTime -= 1;
		txtTimeCountDown.text = "Count Down : " + currentTime.ToString() ;
	}

    void IncreaseGold() {
        gold += 1;
        txtGold.text = "Points : " + gold.ToString();
    }
	
	// Update is called once per frame
	void Update ()
	{
		// Checked every frame, so EndMission is requested on each frame until it loads.
		if (currentTime <= 0)
		{
			Application.LoadLevel ("EndMission");
		}
	}
}
