/*
 * Wanders the object randomly, picking a new direction every five seconds and reversing an axis
 * whenever the position reaches its bounds.
 */
using UnityEngine;

public class HumanAIMove : MonoBehaviour {
    private float tChange = 5.0f;
    float randomX;
    float randomY;
    
    public float moveSpeed = 1;
    public float maxX = 6.1f;
    public float minX = -6.1f;
    public float maxY = 4.2f;
    public float minY = -4.2f;

	// Update is called once per frame
	void Update () {
        if (Time.time >= tChange)
        {
            randomX = Random.Range(-2.0f, 2.0f);
            randomY = Random.Range(-2.0f, 2.0f);
            // Adding 5 instead of resetting keeps picks on a fixed schedule of 5 s, 10 s, 15 s of
            // game time; before the first pick both speeds are zero.
            tChange = tChange + 5.0f;

        }

        transform.Translate(new Vector3(randomX, randomY, 0) * moveSpeed * Time.deltaTime);

        if(transform.position.x >= maxX || transform.position.x <= minX)
        {
            randomX = -randomX;
        }
        if(transform.position.y >= maxY || transform.position.y <= minY)
        {
            randomY = -randomY;
        }
        
        
	}
    void PatrolState()
    {
    }
}
