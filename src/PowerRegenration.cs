/*
 * Moves the player object with W, A, S and D inside a fixed box and charges an energy meter that
 * allows it to launch a rocket. Energy grows with elapsed time up to 10 and is mirrored on the
 * slider; on reaching full, Update shows the prompt objects, and pressing J then calls
 * ThrowRocket, which spawns the rocket at the current position and empties the meter.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerRegenration : MonoBehaviour {
    public Slider sldPower;
    public GameObject pressButton;
    float time;
    public float Energy;
    bool isFull;
    public GameObject Rocket;
    public GameObject showPressButton;
    bool isShow;
	// Use this for initialization
	void Start () {
        sldPower.value = 0;
        sldPower.maxValue = 10;
	}
	
	// Update is called once per frame
	void Update ()
    {
      
        if (CFInput.GetKey(KeyCode.W))
        {
            // The bound is checked before moving, so the position can pass 4 by up to one frame's
            // step of 4 units per second times deltaTime.
            if (this.transform.position.y < 4)
            {
                this.gameObject.transform.Translate(Vector3.up * 4f * Time.deltaTime);
            }
        }
        if (CFInput.GetKey(KeyCode.S))
        {
            if (this.transform.position.y > -4)
            {
                this.gameObject.transform.Translate(-Vector3.up * 4f * Time.deltaTime);
            }
        }

        if (CFInput.GetKey(KeyCode.A))
        {
          if(this.transform.position.x > -7)
            {
                this.gameObject.transform.Translate(-Vector3.right * 4f * Time.deltaTime);
            }
            
        }
        if (CFInput.GetKey(KeyCode.D))
        {
            if (this.transform.position.x < 7)
            {
                this.gameObject.transform.Translate(Vector3.right * 4f * Time.deltaTime);
            }
           
        }

        if (Energy < 10)
        {
            // Ten seconds of play fill the meter; the last step can push Energy slightly past 10,
            // and ThrowRocket accepts any value of 10 or more.
            Energy += Time.deltaTime;
            sldPower.value = Energy;
        }
        else
        {
            // isFull keeps the prompt activation from repeating every frame while the meter stays
            // full.
            if (isFull == false)
            {
                isFull = true;
                pressButton.SetActive(true);
                if (isShow == false)
                {
                    showPressButton.SetActive(true);
                    isShow = true;
                }
            }
        }
        if (CFInput.GetKeyDown(KeyCode.J))
        {
            if(isFull == true)
            {
                    ThrowRocket();
            }
        }
    }

    void ThrowRocket()
    {
        if(Energy >= 10)
        {
                isFull = false;
                pressButton.SetActive(false);
            Instantiate(Rocket, this.gameObject.transform.position, Quaternion.identity);
            Energy = 0;
            showPressButton.SetActive(false);
            isShow = false;
        }

    }
}
