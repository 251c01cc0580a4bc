/*
 * Charges a slider over maxTime seconds; when full it shows a press prompt once and waits for the
 * key tied to this object. Pressing it turns on the object's 2D collider for just over two seconds
 * and restarts the charge.
 */
using UnityEngine;
using UnityEngine.UI;

public class electro : MonoBehaviour
{
	private bool isActive;
	private float timer;
	private float electroCountDownTimer;
	public float maxTime = 10f;
	public string key = "h";
	public Slider sldElectro;
	public GameObject showPressButton;
	private bool isShow;
	// Use this for initialization
	void Start ()
	{
		sldElectro.maxValue = maxTime;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (electroCountDownTimer < maxTime)
		{
			electroCountDownTimer += Time.deltaTime;
			sldElectro.value = electroCountDownTimer;
		}
		else
		{ //show 
			if (!isShow)
			{
				showPressButton.SetActive (true);
				isShow = true;
			}
			// key picks the input: "k" listens for R and "l" for F; any other value never
			// activates.
			if (key == "k")
			{
				if (CFInput.GetKey (KeyCode.R))
				{
					gameObject.rigidbody2D.collider2D.enabled = true;
					isActive = true;
					electroCountDownTimer = 0;
					showPressButton.SetActive (false);
					isShow = false;
					
				}
			}
			else if (key == "l")
			{
				if (CFInput.GetKey (KeyCode.F))
				{
		            gameObject.rigidbody2D.collider2D.enabled = true;
					isActive = true;
					electroCountDownTimer = 0;
					showPressButton.SetActive (false);
					isShow = false;
					
				}
			}
		}
		if (isActive)
		{
			timer += Time.deltaTime;
		}
		// timer only grows while active, so the collider stays on until the first frame past 2
		// seconds, then both reset.
		if (isActive && timer > 2f)
		{
			gameObject.rigidbody2D.collider2D.enabled = false;
			isActive = false;
			timer = 0;
		}
	}
}
