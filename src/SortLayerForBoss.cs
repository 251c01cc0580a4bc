using UnityEngine;

public class SortLayerForBoss : MonoBehaviour {

	private Renderer[] renderer;
	
	// Use this for initialization
	void Start () {
		renderer = transform.GetComponentsInChildren<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		for(int i = 0;i<12;i++)
		{
			// Needs twelve child renderers. At y = 1.5 the order is -150, so lower objects draw in
			// front.
			renderer[i].sortingOrder = -((int)(100*transform.position.y));
		}
		transform.rotation = Quaternion.Euler(0,0,transform.rotation.eulerAngles.x);
	}
}
