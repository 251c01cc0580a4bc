/*
 * Pressing the named key plays the out animation, then deactivates this object one second later
 * through a coroutine, so the clip can play first.
 */
using UnityEngine;
using System.Collections;

public class ClickHideObject : MonoBehaviour {

    public string keyPress;

    void Update()
    {
        if (Input.GetKeyDown(keyPress))
        {
            animation.Play("ElectricTutorialOut");
            StartCoroutine("DelaySetActive");
        }
    }

    IEnumerator DelaySetActive()
    {
        yield return new WaitForSeconds(1f);
        gameObject.SetActive(false);
    }
}
