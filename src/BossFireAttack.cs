using UnityEngine;

public class BossFireAttack : MonoBehaviour {

	private Renderer[] renderer;

	// Use this for initialization
	void Start ()
	{
		renderer = transform.GetComponentsInChildren<Renderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Needs at least 12 child renderers. Lower y draws on top; e.g. y = 1.5 gives order -150.
		for(int i = 0; i <= 11; i++)
			renderer[i].sortingOrder = -(int)(100 * transform.position.y);
		transform.rotation = Quaternion.Euler(0f, 0f, transform.rotation.eulerAngles.x);
	}
}
