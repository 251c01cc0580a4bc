/*
 * Activates panelShow once, timeDelay seconds after this component starts.
 */
using UnityEngine;

public class ShowObjectDelayTime : MonoBehaviour {

    public GameObject panelShow;

    public float timeDelay = 2f;

    void Start()
    {
        Invoke("ShowTutorial", timeDelay);
    }

    void ShowTutorial()
    {
        panelShow.SetActive(true);
    }
}
