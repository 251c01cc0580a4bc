using UnityEngine;

public class SendEx : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Adds one point once, when this object starts. Timer.Instance must be set by then.
		Timer.Instance.IncreaseGold ();
	}
	
	
}
