/*
 * Moves this object with WASD at 10 units per second in its local space, scaled by frame time.
 * Each press of T spawns a networked Cube prefab from Resources at its position.
 */
using UnityEngine;

public class move : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("a"))
        {
            gameObject.transform.Translate(Vector3.left * 10 * Time.deltaTime);
        }
        if (Input.GetKey("d"))
        {
            // Negated left is right, so holding A and D together cancels out.
            gameObject.transform.Translate(-Vector3.left * 10 * Time.deltaTime);
        }
        if (Input.GetKey("w"))
        {
            gameObject.transform.Translate(Vector3.up * 10 * Time.deltaTime);
        }
        if (Input.GetKey("s"))
        {
            gameObject.transform.Translate(-Vector3.up * 10 * Time.deltaTime);
        }
        if (Input.GetKeyDown("t"))
        {
            Network.Instantiate(Resources.Load("Prefabs/Cube"), gameObject.transform.position, Quaternion.identity, 0);
        }
    }
}
